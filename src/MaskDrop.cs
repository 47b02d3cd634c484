/*
 * Fades in a face-mask texture while a collider tagged "FaceMask" overlaps this object, then
 * switches the table items over and hides itself; pressing it hides the gesture hint.
 */
using UnityEngine;

public class MaskDrop : MonoBehaviour
{
    public GameObject gesture;
    public UITexture faceMask;
    public GameObject[] tableObjects;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnPress(bool isPressed)
    {
        if (isPressed)
        {
            gesture.SetActive(false);
        }
        else
        {
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "FaceMask")
        {
            // Adds 0.004 per trigger-stay callback, so from 0 about 250 callbacks pass the 0.999
            // threshold; leaving early keeps the partial alpha.
            faceMask.alpha += 0.004f;
            if (faceMask.alpha > 0.999f)
            {
                // tableObjects needs at least four entries; deactivating this object below ends
                // further trigger-stay callbacks, so this block runs once.
                tableObjects [0].GetComponent<UITexture>().color = Color.gray;
                tableObjects [1].GetComponent<UITexture>().color = Color.white;
                tableObjects [2].GetComponent<BoxCollider>().enabled = true;
                tableObjects [3].SetActive(true);
                EmitShineParticles.Instance.EmitTheParticles();
                gameObject.SetActive(false);

                SoundManager.Instance.StopInGameLoop();
            }
        }
    }
        		
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "FaceMask")
        {
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "FaceMask")
        {
            SoundManager.Instance.StopInGameLoop();
        }
    }
}
