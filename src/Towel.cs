/*
 * Dries the face: while the towel overlaps a collider tagged "WaterDrops", the drops texture
 * fades, and when it is nearly transparent the towel is locked and tweened back, the pimple hint
 * is shown and the next table items are enabled. Pressing swaps to the on-screen texture and
 * releasing swaps back to the table one; entering and leaving the drops start and stop the towel
 * sound and the progress bar.
 */
using UnityEngine;

public class Towel : MonoBehaviour
{
    public GameObject gesture;
    public GameObject pimplegesture;
    public GameObject towelParent;
    public Texture towelOnScreen;
    public Texture towelOnTable;
    public UITexture showerDrops;
    public UITexture progressFiller;
    public GameObject[] tableObjects;
    Vector2 initialPos;
    bool isTowelTouched = false;

    // Use this for initialization
    void Start()
    {
    
    }

    void FixedUpdate()
    {
        if (isTowelTouched)
        {
            progressFiller.fillAmount += 0.0045f;
            if (progressFiller.fillAmount > 0.999f)
            {
                isTowelTouched = false;
            }
        }
    }

    public void OnTowelPressed()
    {
        gesture.SetActive(false);
        GetComponent<UITexture>().mainTexture = towelOnScreen;
        // MakePixelPerfect resizes the widget to match the new texture, since the two textures can
        // differ in size.
        GetComponent<UITexture>().MakePixelPerfect();

    }

    public void OnTowelReleased()
    {
        GetComponent<UITexture>().mainTexture = towelOnTable;
        GetComponent<UITexture>().MakePixelPerfect();
    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "WaterDrops")
        {
            // Falls 0.004 per stay, so from full alpha about 250 stays bring it under 0.001.
            showerDrops.alpha -= 0.004f;
            if (showerDrops.alpha < 0.001f)
            {
                progressFiller.fillAmount = 0;
                pimplegesture.SetActive(true);
                showerDrops.gameObject.SetActive(false);
                towelParent.GetComponent<UIDragObject>().enabled = false;
                towelParent.GetComponent<BoxCollider>().enabled = false;
                towelParent.GetComponent<ToolController>().enabled = false;
                // initialPos stays (0,0) until OnTweenFinished records it, so that callback must
                // have run before this point for the tween to reach the recorded spot.
                TweenPosition.Begin(towelParent, 0.5f, initialPos, true);
                tableObjects[0].GetComponent<BoxCollider>().enabled = false;
                tableObjects[0].GetComponent<UIDragObject>().enabled = false;
                tableObjects[1].GetComponent<UITexture>().color = Color.gray;
                tableObjects[2].GetComponent<BoxCollider>().enabled = true;
                tableObjects[3].GetComponent<UITexture>().color = Color.white;
                // The table texture is restored here because finishing does not wait for the
                // release callback.
                GetComponent<UITexture>().mainTexture = towelOnTable;
                GetComponent<UITexture>().MakePixelPerfect();
                SoundManager.Instance.StopInGameLoop();
                EmitShineParticles.Instance.EmitTheParticles();
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "WaterDrops")
        {
            SoundManager.Instance.PlayTowelSound();
            isTowelTouched = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "WaterDrops")
        {
            SoundManager.Instance.StopInGameLoop();
            isTowelTouched = false;
        }
    }

    public void OnTweenFinished() {
        initialPos = new Vector2(towelParent.transform.position.x, towelParent.transform.position.y);
        towelParent.GetComponent<ToolController>().enabled=true;
    }
}
