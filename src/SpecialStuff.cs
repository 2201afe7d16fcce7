/*
 * Shows the player's special-jump state in one of two ways. With numbersOn, a number sprite
 * flashes for flashTime; otherwise a fill indicator is used. Every Glow-tagged sprite is switched
 * on when the jumps run out or fill up. Update keeps the fill at JumpCount2 / 10 and turns the
 * glow off in number mode once JumpCount turns positive.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SpecialStuff : MonoBehaviour {

    private SpriteRenderer num;

    public Sprite[] sprite;
    private PhysicsTEST playerScript;

    public float flashTime;
    private GameObject[] glow;

    private bool glows;

    public bool numbersOn;

    public Image specialIndicatorFill;
    

    void Start () {
        num = GetComponent<SpriteRenderer>();
        num.enabled = false;
        glow = GameObject.FindGameObjectsWithTag("Glow");
        playerScript = GameObject.Find("PlayerControllerTEST").GetComponent<PhysicsTEST>();
        if (numbersOn)
        {
            specialIndicatorFill.transform.parent.gameObject.SetActive(false);
        }
    }

    void Update()
    {
        if(playerScript.JumpCount > 0&&numbersOn && glows)
        {
            glowMan(false);
        }


        // Runs every frame, so the shown fill follows JumpCount2 / 10; 4 gives 0.4.
        specialIndicatorFill.fillAmount = playerScript.JumpCount2/10f;
        
    }

    public void changeSpecialSprite(float jumpCount, float jumpCount2, float numOfJumps)
    {
        if(jumpCount < 10 && jumpCount >= 0&&numbersOn)
        {
            // The cast truncates, so 3.7 shows sprite[3]; only 0 to 9 index the array.
            num.sprite = sprite[(int)jumpCount];
        }
        else
        {
            num.sprite = null;
        }
        if(jumpCount2 <= 10 && jumpCount2 > 0&&!numbersOn)
        {
            specialIndicatorFill.fillAmount = playerScript.JumpCount2 / numOfJumps;
        }

        if (jumpCount <= 0 || jumpCount2 >= numOfJumps)
        {
            glowMan(true);
        }
        else
        {
            glowMan(false);
        }

        // Restarting the coroutine keeps the number visible for flashTime after the latest call.
        StopCoroutine("timer");
        StartCoroutine("timer");        
    }

    IEnumerator timer()
    {
        num.enabled = true;
        yield return new WaitForSeconds(flashTime);
        num.enabled = false;
    }

    void glowMan(bool on)
    {
        for (int i = 0; i < glow.Length; i++)
        {
            // Recorded inside the loop, so with no Glow objects glows keeps its old value.
            glows = on;
            glow[i].GetComponent<SpriteRenderer>().enabled = on;
        }
    }
    
}
