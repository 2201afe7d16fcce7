/*
 * Plays a looping hum while the platform is within 9 units horizontally and 7 units vertically of
 * the Main Camera, and disables its AudioSource otherwise. isPlaying makes the loop start once
 * each time the platform comes into range. It is cleared whenever the platform leaves range, so
 * coming back starts the loop again.
 */
using UnityEngine;

public class BouncePlatformHumming : MonoBehaviour
{

    private GameObject camera;
    private bool isPlaying;

    // Use this for initialization
    void Start()
    {
        camera = GameObject.Find("Main Camera");
    }

    // Update is called once per frame
    void Update()
    {
        if (Mathf.Abs( this.transform.position.x - camera.transform.position.x) < 9)
        {
            if (Mathf.Abs (this.transform.position.y - camera.transform.position.y) < 7)
            {
                // The AudioSource is enabled before playing because leaving range disables it.
                if(!isPlaying)
                {
                    GetComponent<AudioSource>().enabled = true;
                    SoundManager.PlaySFXLoop(GetComponent<AudioSource>(), SoundManager.LoadFromGroup("BounceHumming"), true);
                    isPlaying = true;
                }
            }
            else
            {
                isPlaying = false;
                if (GetComponent<AudioSource>() != null)
                {
                    GetComponent<AudioSource>().enabled = false;
                }
            }
        }
        else
        {
            isPlaying = false;

            if (GetComponent<AudioSource>() != null)
            {
                GetComponent<AudioSource>().enabled = false;
            }
        }
    }
}
