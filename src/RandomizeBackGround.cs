/*
 * Picks random sprites for sky, background and cloud objects by their tag. The Sky object decides
 * day or night in Awake, so isNight is set before the other objects read it in ChangeColor from
 * Start. Each other object reads its last two picks from PlayerPrefs and draws a new one that
 * avoids both. It then saves the new pick and shifts the older one, so no sprite repeats within
 * two loads. Background and cloud objects are also randomly mirrored through localScale.
 */
using UnityEngine;

public class RandomizeBackGround : MonoBehaviour {

    public Sprite[] bg;
    public Sprite[] nightBg;
    private GameObject sky;
    private GameObject stars;
    private GameObject skyObject;

	private Sprite moon;
	private Sprite sun;

    private int rndBg;
	private int rndBgFar;
	private int rndBgClouds;

	private int rndSky;
    private int rndSyObject;

    private int rndExceptBg1;
    private int rndExceptBgFar1;
    private int rndExceptClouds1;

    private int rndExceptBg2;
    private int rndExceptBgFar2;
    private int rndExceptClouds2;

    private bool isNight;

    void Awake()
    {
        if(gameObject.tag == "Sky")
        {
			moon = Resources.Load<Sprite>("moon");
			sun = Resources.Load<Sprite>("sun");

            stars = GameObject.Find("Stars");
            skyObject = GameObject.Find("SkyObject");
            RandomBackgroundCombo();
        }
    }

	// Use this for initialization
	void Start () {
		// A missing key reads as 0, which is outside the 1 to 3 draw range, so a first run
		// excludes nothing.
		rndExceptBg1 = PlayerPrefs.GetInt ("rndExceptBg1");
		rndExceptBg2 = PlayerPrefs.GetInt ("rndExceptBg2");
		rndExceptBgFar1 = PlayerPrefs.GetInt ("rndExceptBgFar1");
		rndExceptBgFar2 = PlayerPrefs.GetInt ("rndExceptBgFar2");
		rndExceptClouds1 = PlayerPrefs.GetInt ("rndExceptClouds1");
		rndExceptClouds2 = PlayerPrefs.GetInt ("rndExceptClouds2");

        if (gameObject.tag != "Sky")
        {
            // Non-sky objects look up the sky by name to read its isNight in ChangeColor.
            sky = GameObject.Find("Sky");
        }

        

        if (gameObject.tag != "Sky")
        {
            RandomBackgroundCombo();
        }
    }
	
	// Update is called once per frame
	void Update () {
	}

    void RandomBackgroundCombo()
    {
        if (gameObject.tag == "Sky")
        {
            // Integer Random.Range excludes its maximum, so this is 0 or 1; 1 means day.
            rndSky = Random.Range(0, (2));
        }
        // Gives 1 or 2, choosing the unflipped or mirrored scale below.
        int rndCombo = Random.Range(1, 3);
        if (gameObject.tag == "Sky")
        {
            if (rndSky == 1)
            {
                isNight = false;
                GetComponent<SpriteRenderer>().sprite = bg[0];
                skyObject.GetComponent<SpriteRenderer>().sprite = sun;
                stars.SetActive(false);
            }
            else
            {
                isNight = true;
                GetComponent<SpriteRenderer>().sprite = bg[1];
				skyObject.GetComponent<SpriteRenderer>().sprite = moon;
                stars.SetActive(true);
                // The night sky is lowered by 4.2 and pushed to z 20.
                transform.position = new Vector3(transform.position.x, transform.position.y - 4.2f, 20f);
            }

            // Integer ranges, so x is -10 to 10 and y is 3 or 4.
            skyObject.transform.localPosition = new Vector3(Random.Range(-10, 11), Random.Range(3, 5), 20f);

        }


        if (gameObject.tag == "Background" || gameObject.tag == "BackgroundFar")
        {
            if (rndCombo == 1)
            {
                transform.localScale = new Vector2(1, 1);
            }
            else
            {
                transform.localScale = new Vector2(-1, 1);
            }
        }

        if (gameObject.tag != "Sky")
        {
            ChangeColor();
        }

        if (gameObject.tag == "Cloud" || gameObject.tag == "SmallerClouds")
        {
            // Full-size clouds use sortingOrder 4 and small ones use 2, scaled to 0.35; any other
            // order falls into the last branch.
            if (rndCombo == 1 && GetComponent<SpriteRenderer>().sortingOrder == 4)
            {
                transform.localScale = new Vector2(1, 1);
            }
            else if (rndCombo == 2 && GetComponent<SpriteRenderer>().sortingOrder == 4)
            {
                transform.localScale = new Vector2(-1, 1);
            }
            else if (rndCombo == 1 && GetComponent<SpriteRenderer>().sortingOrder == 2)
            {
                transform.localScale = new Vector2(.35f, .35f);
            }
            else
            {
                transform.localScale = new Vector2(-.35f, .35f);
            }
        }

        if (gameObject.tag == "Background")
        {
			// The new pick becomes the latest entry and the previous latest moves to the second
			// slot. Example: history (2, 3) with new pick 1 becomes (1, 2).
			PlayerPrefs.SetInt ("rndExceptBg1", rndBg);
			PlayerPrefs.SetInt ("rndExceptBg2", rndExceptBg1);
        }
        if (gameObject.tag == "BackgroundFar")
        {
			PlayerPrefs.SetInt ("rndExceptBgFar1", rndBgFar);
			PlayerPrefs.SetInt ("rndExceptBgFar2", rndExceptBgFar1);
        }
        if (gameObject.tag == "Cloud")
        {
			PlayerPrefs.SetInt ("rndExceptClouds1", rndBgClouds);
			PlayerPrefs.SetInt ("rndExceptClouds2", rndExceptClouds1);
        }

        PlayerPrefs.Save();
    }

	void ChangeDaySprite(int rnd){
		// rnd is 1-based, so 2 selects bg[1]; a value past the array's end leaves the sprite as it
		// was.
		for (int i = 0; i < bg.Length; i++) 
		{
			if (i == rnd - 1) {
				GetComponent<SpriteRenderer>().sprite = bg[i];
			}
		}
	}

	void ChangeNightSprite(int rnd){
		for (int i = 0; i < nightBg.Length; i++) 
		{
			if (i == rnd - 1) {
				GetComponent<SpriteRenderer>().sprite = nightBg[i];
			}
		}
	}

    void ChangeColor()
    {
        // Reads the isNight that the Sky object set in its own Awake.
        if (sky.GetComponent<RandomizeBackGround>().isNight)
        {
            if (gameObject.tag == "Background")
            {

				rndBg = RandomRangeExcept(1, 4, rndExceptBg1, rndExceptBg2);
				ChangeNightSprite (rndBg);
			}
            if (gameObject.tag == "BackgroundFar")
            {
				rndBgFar = RandomRangeExcept(1, 4, rndExceptBgFar1, rndExceptBgFar2);
				ChangeNightSprite (rndBgFar);
            }
            if (gameObject.tag == "Cloud")
            {
				rndBgClouds = RandomRangeExcept(1, 4, rndExceptClouds1, rndExceptClouds2);
				ChangeNightSprite (rndBgClouds);
            }
            // Small clouds are hidden at night and get a day sprite otherwise.
            if (gameObject.tag == "SmallerClouds")
            {
                gameObject.SetActive(false);
            }

            if(gameObject.tag == "skyObject")
            {
                GetComponent<SpriteRenderer>().sprite = bg[1];
            }
        }
        else
        {
            if (gameObject.tag == "Background")
            {
				rndBg = RandomRangeExcept(1, 4, rndExceptBg1, rndExceptBg2);
				ChangeDaySprite (rndBg);
			}
            if (gameObject.tag == "BackgroundFar")
			{
				rndBgFar = RandomRangeExcept(1, 4, rndExceptBgFar1, rndExceptBgFar2);
				ChangeDaySprite (rndBgFar);
            }
            if (gameObject.tag == "Cloud" || gameObject.tag == "SmallerClouds")
			{
				rndBgClouds = RandomRangeExcept(1, 4, rndExceptClouds1, rndExceptClouds2);
				ChangeDaySprite (rndBgClouds);
            }
        }
    }

	/// <summary>
	/// Draws min to max-1 until the value matches neither exclusion. With 1 to 3 and two distinct
	/// exclusions, only one value can come out.
	/// </summary>
	private int RandomRangeExcept(int min, int max, int except1, int except2)
	{
		int newRandom;
		do
		{
			newRandom = Random.Range(min, max);
		}
		while (except1 == newRandom || except2 == newRandom);
		return newRandom;
	}
}
