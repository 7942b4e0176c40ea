/*
 * Moves and removes a collectible diamond. After setEndBool it rises each frame and is destroyed
 * once counter passes 40. Objects named "myDiamond(Clone)" also sink once more than 2 units behind
 * mainScript.currentZ and are destroyed below y = -15.
 */
using UnityEngine;

public class diamondCollect : MonoBehaviour
{

    public bool setEnd = false;
    public float counter = 0f;
    public float speedUp;
    public bool playedAudio = false;

    private bool soundEffectsOn;


    // Use this for initialization
    void Start()
    {
        setEnd = false;
        speedUp = 5f;
        playedAudio = false;

        this.soundEffectsOn = PlayerPrefs.GetInt("SoundEffectsOn", 1) == 1;

    }
    // Update is called once per frame
    void Update()
    {
        if (setEnd == true)
        {
            // counter counts frames, not seconds, so the rise lasts 41 frames whatever the frame
            // rate.
            counter++;
            this.transform.Translate(Vector3.up * Time.deltaTime * speedUp, Space.Self);

            if (playedAudio == false)
            {


                playDiamondAudio();
            }

        }
        if (counter > 40)
        {
            Destroy(this.gameObject);
        }

        if (this.gameObject.name == "myDiamond(Clone)")
        {

            if (this.transform.position.z + 2 < mainScript.currentZ)
            {
                this.transform.Translate(-Vector3.up * Time.deltaTime * 3, Space.Self);
            }

            if (this.transform.position.y < -15)
            {
                Destroy(this.gameObject);
            }
        }
    }

    public void setEndBool()
    {
        setEnd = true;

    }
    public void playDiamondAudio()
    {
    }
}
