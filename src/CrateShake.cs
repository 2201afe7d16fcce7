/*
 * Plays a crying sound and a random crate animation and lets it run for a random time from
 * randomAnimT. It then returns the animator to the test state, waits a random time from waitAnimT
 * and starts itself again.
 */
using UnityEngine;
using System.Collections;

public class CrateShake : MonoBehaviour
{
    private Animator crateAnim;
    public Vector2 randomAnimT;
    public Vector2 waitAnimT;

    void Start()
    {
        crateAnim = GameObject.Find("whole_crate").GetComponent<Animator>();
        StartCoroutine("randomAnimTimer");
    }

    void Update()
    {

    }

    IEnumerator randomAnimTimer()
    {
        // The integer overload excludes the upper bound, so rng is 0 to 5, and 0 falls to the
        // default CrateShake.
        int rng = Random.Range(0, 6);
        SoundManager.PlaySFX(SoundManager.LoadFromGroup("CharacterCrying"));

        switch (rng)
        {
            case 1:
                crateAnim.Play("CrateDoubleShake");
                break;
            case 2:
                crateAnim.Play("CrateJump");
                break;
            case 3:
                crateAnim.Play("CrateDoubleJump");
                break;
            case 4:
                crateAnim.Play("CrateTripleJump");
                break;
            case 5:
                crateAnim.Play("CrateVibrate");
                break;
            case 6:
                crateAnim.Play("test");
                break;
            default:
                crateAnim.Play("CrateShake");
                break;
        }

        // Each Vector2 is a minimum and maximum in seconds: randomAnimT of (1, 3) gives a wait of
        // 1 to 3 seconds.
        float rngAT = Random.Range(randomAnimT.x, randomAnimT.y);
        yield return new WaitForSeconds(rngAT);
        crateAnim.Play("test");
        float rngT = Random.Range(waitAnimT.x, waitAnimT.y);

        yield return new WaitForSeconds(rngT);
        StartCoroutine("randomAnimTimer");
    }
}
