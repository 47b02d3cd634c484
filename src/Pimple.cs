/*
 * Pops pimples with a held tool: each trigger with a "Pimple"-tagged object hides that object,
 * plays a sound, adds 0.2 to the progress bar and increments a counter kept on GameManager, and
 * the fifth one locks the tool, tweens it back and reveals the next table items. OnTweenFinished
 * records the return point and re-enables ToolController.
 */
using UnityEngine;

public class Pimple : MonoBehaviour
{
    public GameObject gesture;
    public GameObject pimpleParent;
    public GameObject[] tableObjects;
    public UITexture progressFiller;
    Vector2 initialPos;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnPimplePressed()
    {
        gesture.SetActive(false);
        transform.localPosition = new Vector2(-100, 100);
    }

    public void OnPimpleReleased()
    {
        transform.localPosition = new Vector2(0, 0);
    }
    
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Pimple")
        {
            other.gameObject.SetActive(false);
            progressFiller.fillAmount += 0.2f;

            SoundManager.Instance.PlayPimpleSound();
            GameManager.Instance.pimpleCounter++;
            // Five pimples at 0.2 each fill the bar to 1.0; the counter is shared through
            // GameManager and is reset to 0 below so another round starts from zero.
            if (GameManager.Instance.pimpleCounter > 4)
            {
                progressFiller.fillAmount = 0;
                pimpleParent.GetComponent<UIDragObject>().enabled = false;
                pimpleParent.GetComponent<BoxCollider>().enabled = false;
                pimpleParent.GetComponent<ToolController>().enabled = false;
                // initialPos stays (0,0) until OnTweenFinished records it from the world position,
                // lowered 0.05 in y; the true argument makes the tween use world space.
                TweenPosition.Begin(pimpleParent, 0.5f, initialPos, true);
                tableObjects[0].GetComponent<BoxCollider>().enabled = false;
                tableObjects[0].GetComponent<UIDragObject>().enabled = false;
                tableObjects[1].GetComponent<UITexture>().color = Color.gray;
                // Needs at least two TweenPosition components on this object; the second one is
                // played.
                tableObjects[2].GetComponents<TweenPosition>()[1].PlayForward();
                tableObjects[3].SetActive(true);
                EmitShineParticles.Instance.EmitTheParticles();
                GameManager.Instance.pimpleCounter = 0;
                transform.localPosition = new Vector2(0, 0);
            }
        }
    }

    public void OnTweenFinished() {
        initialPos = new Vector2(pimpleParent.transform.position.x, pimpleParent.transform.position.y-0.05f);
        pimpleParent.GetComponent<ToolController>().enabled = true;
    }
}
