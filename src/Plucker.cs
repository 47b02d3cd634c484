/*
 * Plucks eyebrow hairs: each trigger with an "EyeBrow"-tagged object turns on its gravity so it
 * falls, advances a progress bar and plays a sound, and the fifth pluck locks the tweezer tool,
 * tints it gray, tweens its container back to initialPos and shows the next button.
 */
using UnityEngine;

public class Plucker : MonoBehaviour
{
    public GameObject tweezer;
    public GameObject gesture;
    public GameObject pluckerContainer;
    public GameObject[] hair;
    public Vector3 initialPos;
    public GameObject nextButton;
    public UITexture progressFiller;
    int hairCounter = 0;

    // Use this for initialization
    void Start()
    {      
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnPluckerPressed()
    {
        
        gesture.SetActive(false);

    }

    public void OnPluckerReleased()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "EyeBrow")
        {
            other.gameObject.GetComponent<Rigidbody>().useGravity = true;
            hairCounter++;
            progressFiller.fillAmount += 0.2f;
            SoundManager.Instance.PlayPluckSound();
            Invoke("OnHairFinish",0.3f);

            // Five plucks at 0.2 each fill the bar to 1.0; the counter is reset so a later round
            // starts from zero.
            if (hairCounter > 4)
            {
                pluckerContainer.GetComponent<UIDragObject>().enabled = false;
                pluckerContainer.GetComponent<BoxCollider>().enabled = false;
                pluckerContainer.GetComponent<ToolController>().enabled = false;
                tweezer.GetComponent<UITexture>().color = Color.gray;
                GetComponent<UITexture>().color = Color.gray;
                TweenPosition.Begin(pluckerContainer.gameObject, 0.7f, initialPos, true);
                // Waits one second, longer than the 0.7 s return tween, before hiding the hairs.
                Invoke("OnPluckingFinished",1);
                hairCounter = 0;
                EmitShineParticles.Instance.EmitTheParticles();
                nextButton.SetActive(true);
            }
        }
    }

    void OnPluckingFinished()
    {
        // Hides exactly hair[0] to hair[4]; the array needs at least five entries, and any beyond
        // the fifth stay visible.
        for(int i = 0 ; i <5 ; i ++)
        {
            hair[i].SetActive(false);
        }
    }
}
