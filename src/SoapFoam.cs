/*
 * Lathers soap onto the face: overlap with a collider tagged "Soap" raises the foam texture's
 * alpha, and once it is opaque the soap is locked and tweened back, the next table items are
 * switched on, and the shower hint appears. Pressing and releasing start and stop the bubble
 * particles and the soap sound, and FixedUpdate grows a progress bar during overlap.
 */
using UnityEngine;
public class SoapFoam : MonoBehaviour
{
    public UITexture soapFoam;
    public GameObject[] tableObjects;
    public GameObject soapParent;
    public GameObject gesture;
    public GameObject showerGesture;
    Vector2 initialPos;
    public EllipsoidParticleEmitter soapBubbles;
    bool isSoapTouched = false;
    public UITexture progressFiller;

    // Use this for initialization
    void Start()
    {
        // World position recorded at start; the completion tween returns soapParent here.
        initialPos = new Vector2(soapParent.transform.position.x, soapParent.transform.position.y);
    }

    void FixedUpdate()
    {
        if (isSoapTouched)
        {
            progressFiller.fillAmount += 0.0045f;
            if (progressFiller.fillAmount > 0.999f)
            {
                isSoapTouched = false;
            }
        }
    }

    public void OnSoapPressed()
    {
        SoundManager.Instance.PlaySoapSound();
        gesture.SetActive(false);
        soapBubbles.emit = true;
    }

    public void OnSoapReleased()
    {
        SoundManager.Instance.StopInGameLoop();
        soapBubbles.emit = false;
    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Soap")
        {
            // Foam grows on overlap alone, whether pressed or not: 0.004 per stay, about 250 stays
            // from 0.
            soapFoam.alpha += 0.004f;
            if (soapFoam.alpha > 0.999f)
            {
                progressFiller.fillAmount = 0;
                tableObjects[0].GetComponent<BoxCollider>().enabled = false;
                tableObjects[0].GetComponent<UIDragObject>().enabled = false;
                tableObjects[1].GetComponent<BoxCollider>().enabled = false;
                tableObjects[1].GetComponent<UITexture>().color = Color.gray;
                soapBubbles.emit = false;
                // Enables the collider of tableObjects[2] and whitens tableObjects[3], turning
                // those items back on for the following step.
                tableObjects[2].GetComponent<BoxCollider>().enabled = true;
                tableObjects[3].GetComponent<UITexture>().color = Color.white;
                TweenPosition.Begin(soapParent, 0.5f, initialPos, true);
                showerGesture.SetActive(true);
                EmitShineParticles.Instance.EmitTheParticles();
                SoundManager.Instance.StopInGameLoop();
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Soap")
        {
            isSoapTouched = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Soap")
        {
            isSoapTouched = false;
        }
    }
}
