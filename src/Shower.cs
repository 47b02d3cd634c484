/*
 * Rinses the face: while the shower is held over a collider tagged "Soap", water-drop alpha rises
 * as the face mask and dirt fade, and once the drops are fully shown the tool is locked and sent
 * back to its start position, and the next table items are revealed. A separate progress bar grows
 * in FixedUpdate whenever that collider overlaps, pressed or not.
 */
using UnityEngine;

public class Shower : MonoBehaviour
{
    public GameObject gesture;
    public UITexture showerDrops;
    public UITexture faceMask;
    public UITexture dirt;
    public GameObject showerParent;
    public ParticleEmitter showerParticals;
    public UITexture progressFiller;
    public GameObject[] tableObjects;
    Vector2 initialPos;
    bool isShowerTouched = false;
    bool isPressedShower = false;

    // Use this for initialization
    void Start()
    {
        // Captures the world position before any drag, so the completion tween can return the tool
        // here.
        initialPos = new Vector2(showerParent.transform.position.x, showerParent.transform.position.y);
    }

    void FixedUpdate()
    {
        if (isShowerTouched)
        {
            // At 0.0045 per fixed step the bar needs 223 steps to pass 0.999, after which the flag
            // clears and the bar stops growing.
            progressFiller.fillAmount += 0.0045f;
            if (progressFiller.fillAmount > 0.999f)
            {
                isShowerTouched = false;
            }
        }
    }

    public void OnShowerPressed()
    {
        isPressedShower = true;
        gesture.SetActive(false);
        showerParticals.emit = true;
        // A higher NGUI depth draws the shower above other widgets while it is held; 5 restores
        // its resting order.
        GetComponent<UITexture>().depth = 10;
        SoundManager.Instance.PlayShowerSound();
    }

    public void OnShowerReleased()
    {
        isPressedShower = false;
        showerParticals.emit = false;
        GetComponent<UITexture>().depth = 5;
        SoundManager.Instance.StopInGameLoop();
    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Soap")
        {
            if (isPressedShower == true)
            {
                // Drops gain 0.004 per stay, so completion takes about 250 pressed stays from 0;
                // from full alpha, the mask (0.005) and dirt (0.0055) fade out sooner, after about
                // 200 and 182 stays.
                showerDrops.alpha += 0.004f;
                faceMask.alpha -= 0.005f;
                dirt.alpha -= 0.0055f;
                if (showerDrops.alpha > 0.999f)
                {
                    progressFiller.fillAmount = 0;
                    faceMask.gameObject.SetActive(false);
                    showerParent.GetComponent<UIDragObject>().enabled = false;
                    showerParent.GetComponent<BoxCollider>().enabled = false;
                    showerParent.GetComponent<ToolController>().enabled = false;
                    TweenPosition.Begin(showerParent, 0.5f, initialPos, true);
                    tableObjects[0].GetComponent<BoxCollider>().enabled = false;
                    tableObjects[0].GetComponent<UIDragObject>().enabled = false;
                    tableObjects[1].GetComponent<UITexture>().color = Color.gray;
                    tableObjects[2].GetComponent<TweenPosition>().PlayForward();
                    tableObjects[3].SetActive(true);
                    showerParticals.emit = false;
                    GetComponent<UITexture>().depth = 5;
                    SoundManager.Instance.StopInGameLoop();
                    EmitShineParticles.Instance.EmitTheParticles();
                }
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Soap")
        {
            isShowerTouched = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Soap")
        {
            isShowerTouched = false;
        }
    }
}
