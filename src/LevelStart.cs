/*
 * Plays a level's opening sequence for a crate. Before the level starts, the crate loops random
 * shake and jump animations with sounds; levelStart then runs a launch animation, a suck animation
 * and a one-time physics push. Start keeps the crate's rigidbody kinematic and the character box
 * animator disabled, and starts the idle loop after 1.5 s. levelStart stops that loop whether it
 * is still pending or already running, and starts crateTimer, which turns both back on in order.
 * It also asks the camera's CameraController to run MoveWithBox 0.1 s later.
 */
using UnityEngine;
using System.Collections;

public class LevelStart : MonoBehaviour {

    Animator charBox;

    Animator crateAnim;
    GameObject crate;

    public float crateT;
    public float cratePhysT;

    public Vector2 randomAnimT;
    public Vector2 waitAnimT;

    Rigidbody2D rig;
    public Vector2 boxForce;

    CameraController cameraScript;

    bool firstTime = true;
	// Use this for initialization
	void Start () {
        cameraScript = Camera.main.GetComponent<CameraController>();
        charBox = GameObject.Find("CharacterBox").GetComponent<Animator>();
        crate = GameObject.Find("crate");
        crateAnim = crate.GetComponent<Animator>();
        rig = crate.GetComponent<Rigidbody2D>();
        // Kinematic, so physics does not move the crate during its idle animations until
        // crateTimer releases it.
        rig.isKinematic = true;
        Invoke("StartRandomAnimFirstTime", 1.5f);
        charBox.enabled = false;
        SoundManager.PlayConnection("Wind", false, 0);
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    public void levelStart()
    {
            // Both are needed: before 1.5 s only the Invoke is pending, and after that the
            // coroutine is running; stopping by name works because every run of randomAnimTimer is
            // started by name.
            CancelInvoke("StartRandomAnimFirstTime");
            StopCoroutine("randomAnimTimer");
            crateAnim.enabled = false;
            StartCoroutine("crateTimer");
            cameraScript.Invoke("MoveWithBox", 0.1f);
    }
        

    /// <summary>
    /// With crateT 1 and cratePhysT 0.5, physics takes over at 1 s and the push lands 1.5 s after
    /// levelStart; turning the animator off first leaves the motion to the rigidbody alone.
    /// </summary>
    IEnumerator crateTimer()
    {
        charBox.enabled = true;
        charBox.Play("Launch");
        Invoke("PlayCannnonTurnSound", 0.85f);
        yield return new WaitForSeconds(crateT);
        rig.isKinematic = false;
        crateAnim.enabled = true;
        crateAnim.Play("CrateSuck");
        yield return new WaitForSeconds(cratePhysT);
        Invoke("PlayAirCry", 0.1f);
        crateAnim.enabled = false;
        // The boxForce push is applied only on the first call; later levelStart calls replay the
        // animations without it.
        if (firstTime)
        {
            rig.AddForce(boxForce);
            firstTime = false;
        }

    }


    void StartRandomAnimFirstTime()
    {
        StartCoroutine("randomAnimTimer");
    }

    IEnumerator randomAnimTimer()
    {
        // The integer Range excludes its upper bound, so this gives 0 to 3 and 0 falls to the
        // default, making each of the four animations equally likely.
        int rng = Random.Range(0, 4);
        switch (rng)
        {
            case 1:
                crateAnim.Play("CrateDoubleShake");
                SoundManager.PlaySFX("laatikkotarina_5");
                break;
            case 2:
                crateAnim.Play("CrateJump");
                SoundManager.PlaySFX("laatikkotarina_6");
                break;
            case 3:
                crateAnim.Play("CrateTripleJump");
                SoundManager.PlaySFX("LaatikkoPomppuIsoVoiceOver");
                break;
            default:
                crateAnim.Play("CrateVibrate");
                SoundManager.PlaySFX("laatikkoTarinaNopea");
                break;
       }

        // Two random pauses, each drawn within its Vector2's x..y, separate the runs; for example,
        // randomAnimT (1,2) and waitAnimT (2,4) give 3 to 6 s.
        float rngAT = Random.Range(randomAnimT.x, randomAnimT.y);
        yield return new WaitForSeconds(rngAT);
        float rngT = Random.Range(waitAnimT.x, waitAnimT.y);
        yield return new WaitForSeconds(rngT);
        // Starting the coroutine again by name lets the name-based StopCoroutine in levelStart
        // reach each new run.
        StartCoroutine("randomAnimTimer");
    }

    void PlayCannnonTurnSound()
    {
        SoundManager.PlaySFX(SoundManager.LoadFromGroup("CannonTurn"));
    }

    void PlayAirCry()
    {
    }
    

}
