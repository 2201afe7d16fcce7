/*
 * Drives a jointed character built from named child parts. Awake records each part's local pose,
 * and getC switches the rig between two states. The limp state detaches it and hands every child
 * Rigidbody2D to physics with the controller's velocity plus optional random torque and force. The
 * animated state reattaches it, restores the recorded pose through setParts and makes the bodies
 * kinematic again. Collision callbacks report hits to the controller's Fail and play sounds. They
 * also toggle the AudioSource while the torso moves on ground surfaces, and start a self-repeating
 * crying check that getC(false) cancels.
 */
using UnityEngine;
using System;

public class Player : MonoBehaviour
{
	public AngleIndicator aniEff;
    /// <summary>
    /// Found by object name in Start; every collision handler and getC dereferences it, so that
    /// object must exist before any of them run.
    /// </summary>
    PhysicsTEST playerScript;
    GameObject pB;
    public float colDifE;
    /// <summary>
    /// Vertical gap tested against OneSidePlatform hits in OnCollisionEnter2D; the 0.4 initializer
    /// only holds until Start copies colDifE over it.
    /// </summary>
    float colDif = 0.4f;
    /// <summary>
    /// GetComponentsInChildren includes this GameObject's own Rigidbody2D if it has one, and by
    /// default skips inactive children.
    /// </summary>
    Rigidbody2D[] children;

	Transform head, torso, neck, riupperarm, leupperarm, riforearm, leforearm, rihand, lehand, rithigh, lethigh, rishin, leshin, rifoot, lefoot, pogo;
	/// <summary>
	/// Local positions and rotations captured once in FindParts; setParts writes them back to
	/// rebuild the starting pose.
	/// </summary>
	Vector2 headp, torsop, neckp, riupperarmp, leupperarmp, riforearmp, leforearmp, rihandp, lehandp, rithighp, lethighp, rishinp, leshinp, rifootp, lefootp, pogop;
	Quaternion headr, torsor, neckr, riupperarmr, leupperarmr, riforearmr, leforearmr, rihandr, lehandr, rithighr, lethighr, rishinr, leshinr, rifootr, lefootr, pogor;

	public GameObject spwn;

	/// <summary>
	/// True while the x scales are mirrored; only rotateParts changes it.
	/// </summary>
	bool rotated;

	/// <summary>
	/// Each pair is a min..max range for Random.Range in getC(true), used only when torqueOn is
	/// set.
	/// </summary>
	public Vector2 torquePlayer;
	public Vector2 torquePogo;

	public bool torqueOn;

	/// <summary>
	/// The same range feeds both the x and the y component of the force, used only when addforceOn
	/// is set.
	/// </summary>
	public Vector2 addforcePogo;
	public Vector2 addforcePlayer;

	public bool addforceOn;


    void Awake()
    {
        // Runs in Awake so the pose is recorded before Start and before any getC call can move the
        // parts.
        FindParts();
    }

    void Start()
    {
        playerScript = GameObject.Find("PlayerControllerTEST").GetComponent<PhysicsTEST>() ;

        colDif = colDifE;

        children = gameObject.GetComponentsInChildren<Rigidbody2D>();
    }

    void Update()
    {

    }

	void FindParts()
	{
		// FindChild searches direct children by name, so each of the sixteen names must sit
		// directly under this object for the localPosition reads to work.
		head = transform.FindChild("Head");
		headp = head.localPosition;
		headr = head.localRotation;

		neck = transform.FindChild("Neck");
		neckp = neck.localPosition;
		neckr = neck.localRotation;

		torso = transform.FindChild("Torso");
		torsop = torso.localPosition;
		torsor = torso.localRotation;

		riupperarm = transform.FindChild("RightUpperArm");
		riupperarmp = riupperarm.localPosition;
		riupperarmr = riupperarm.localRotation;

		leupperarm = transform.FindChild("LeftUpperArm");
		leupperarmp = leupperarm.localPosition;
		leupperarmr = leupperarm.localRotation;

		riforearm = transform.FindChild("RightForeArm");
		riforearmp = riforearm.localPosition;
		riforearmr = riforearm.localRotation;

		leforearm = transform.FindChild("LeftForeArm");
		leforearmp = leforearm.localPosition;
		leforearmr = leforearm.localRotation;

		rihand = transform.FindChild("RightHand");
		rihandp = rihand.localPosition;
		rihandr = rihand.localRotation;

		lehand = transform.FindChild("LeftHand");
		lehandp = lehand.localPosition;
		lehandr = lehand.localRotation;

		rithigh = transform.FindChild("RightThigh");
		rithighp = rithigh.localPosition;
		rithighr = rithigh.localRotation;

		lethigh = transform.FindChild("LeftThigh");
		lethighp = lethigh.localPosition;
		lethighr = lethigh.localRotation;

		rishin = transform.FindChild("RightShin");
		rishinp = rishin.localPosition;
		rishinr = rishin.localRotation;

		leshin = transform.FindChild("LeftShin");
		leshinp = leshin.localPosition;
		leshinr = leshin.localRotation;

		rifoot = transform.FindChild("RightFoot");
		rifootp = rifoot.localPosition;
		rifootr = rifoot.localRotation;

		lefoot = transform.FindChild("LeftFoot");
		lefootp = lefoot.localPosition;
		lefootr = lefoot.localRotation;

		pogo = transform.FindChild("PogoBody");
		pogop = pogo.localPosition;
		pogor = pogo.localRotation;
	}

	void setParts()
	{
		// Flipping back first clears rotated, so the rig always leaves setParts unmirrored.
		if(rotated)
		{
			rotateParts();
		}

		head.localPosition = headp;
		head.localRotation = headr;

		torso.localPosition = torsop;
		torso.localRotation = torsor;

		neck.localPosition = neckp;
		neck.localRotation = neckr;

		riupperarm.localPosition = riupperarmp;
		riupperarm.localRotation = riupperarmr;

		leupperarm.localPosition = leupperarmp;
		leupperarm.localRotation = leupperarmr;

		riforearm.localPosition = riforearmp;
		riforearm.localRotation = riforearmr;

		leforearm.localPosition = leforearmp;
		leforearm.localRotation = leforearmr;

		rihand.localPosition = rihandp;
		rihand.localRotation = rihandr;

		lehand.localPosition = lehandp;
		lehand.localRotation = lehandr;

		rithigh.localPosition = rithighp;
		rithigh.localRotation = rithighr;

		lethigh.localPosition = lethighp;
		lethigh.localRotation = lethighr;

		rishin.localPosition = rishinp;
		rishin.localRotation = rishinr;

		leshin.localPosition = leshinp;
		leshin.localRotation = leshinr;

		rifoot.localPosition = rifootp;
		rifoot.localRotation = rifootr;

		lefoot.localPosition = lefootp;
		lefoot.localRotation = lefootr;

		pogo.localPosition = pogop;
		pogo.localRotation = pogor;

		// In getC(false) this runs after reparenting, so the spawn object's localPosition is
		// applied relative to the controller.
		transform.localPosition = spwn.transform.localPosition;

        // Set after the local rotations so the root ends at world identity whatever the parent's
        // rotation.
        this.gameObject.transform.rotation = Quaternion.identity;
	}

	public void rotateParts()
	{
		// Only x scale is negated and positions are untouched; a scale.x of 1 becomes -1, and a
		// second call returns it to 1.
		rotated = !rotated;

		head.localScale = new Vector2(head.localScale.x * -1, head.localScale.y);
		torso.localScale = new Vector2(torso.localScale.x * -1, torso.localScale.y);
		neck.localScale = new Vector2(neck.localScale.x * -1, neck.localScale.y);

		riupperarm.localScale = new Vector2(riupperarm.localScale.x * -1, riupperarm.localScale.y);
		leupperarm.localScale = new Vector2(leupperarm.localScale.x * -1, leupperarm.localScale.y);

		riforearm.localScale = new Vector2(riforearm.localScale.x * -1, riforearm.localScale.y);
		leforearm.localScale = new Vector2(leforearm.localScale.x * -1, leforearm.localScale.y);

		rihand.localScale = new Vector2(rihand.localScale.x * -1, rihand.localScale.y);
		lehand.localScale = new Vector2(lehand.localScale.x * -1, lehand.localScale.y);

		rithigh.localScale = new Vector2(rithigh.localScale.x * -1, rithigh.localScale.y);
		lethigh.localScale = new Vector2(lethigh.localScale.x * -1, lethigh.localScale.y);

		rishin.localScale = new Vector2(rishin.localScale.x * -1, rishin.localScale.y);
		leshin.localScale = new Vector2(leshin.localScale.x * -1, leshin.localScale.y);

		rifoot.localScale = new Vector2(rifoot.localScale.x * -1, rifoot.localScale.y);
		lefoot.localScale = new Vector2(lefoot.localScale.x * -1, lefoot.localScale.y);

		pogo.localScale = new Vector2(pogo.localScale.x * -1, pogo.localScale.y);

	}

    void OnCollisionEnter2D(Collision2D col)
    {
        // Once the controller reports Goal, collisions neither fail the run nor play sounds.
        if (!playerScript.Goal)
        {
            if (col.transform.tag != "OneSidePlatform")
            {
                ContactPoint2D a = col.contacts[0];
                aniEff.Hit(a.point);
                Debug.Log(col.transform.name);
                playerScript.Fail("Hit");
                //play sound crying hit ground
                SoundManager.PlaySFX(SoundManager.LoadFromGroup("CharacterHitsGround"));
                SoundManager.PlaySFX(SoundManager.LoadFromGroup("CharacterPain"));
                // Each failing hit starts its own CharacterCrying chain; the CancelInvoke in
                // getC(false) stops all of them by name.
                Invoke("CharacterCrying", 2f);
            }
            else
            {
                // Fails only when this pivot is more than colDif above the platform's pivot. With
                // colDif 0.4, a player at y 2.0 over a platform at 1.5 gives 0.5 and fails, while
                // 1.8 gives 0.3 and is ignored. This branch shows no hit effect.
                if (transform.position.y - col.transform.position.y > colDif)
                {
                    Debug.Log(col.transform.name);
                    playerScript.Fail("Hit");
                    SoundManager.PlaySFX(SoundManager.LoadFromGroup("CharacterHitsGround"));
                    SoundManager.PlaySFX(SoundManager.LoadFromGroup("CharacterPain"));
                    Invoke("CharacterCrying", 2f);
                }
            }
        }
    }

    void OnCollisionStay2D(Collision2D col)
    {
        
		if (col.transform.tag == "Ground" || col.transform.tag == "FallingPlatform" || col.transform.tag == "OneSidePlatform" || col.transform.tag == "Bounce")
		{
			// Each velocity component is tested separately against ±0.1 rather than the speed. A
			// velocity of (0.08, 0.08) has a speed of about 0.113, yet counts as still and turns
			// the sound off.
			if (torso.GetComponent<Rigidbody2D> ().velocity.x > .1f || 
				torso.GetComponent<Rigidbody2D> ().velocity.x < -.1f ||
				torso.GetComponent<Rigidbody2D> ().velocity.y > .1f || 
				torso.GetComponent<Rigidbody2D> ().velocity.y < -.1f )
			{
                GetComponent<AudioSource>().enabled = true;
			}
			else
			{
                GetComponent<AudioSource>().enabled = false;
			}
		}
    }

    void OnCollisionExit2D(Collision2D col)
    {
        if (col.transform.tag == "Ground" || col.transform.tag == "FallingPlatform" || col.transform.tag == "OneSidePlatform" || col.transform.tag == "Bounce")
        {
            // Leaving any one of these surfaces silences the sound, even while another is still
            // touched.
            GetComponent<AudioSource>().enabled = false;
        }
    }

    public void getC(bool death)
    {
        // Refetched so the array matches the current hierarchy.
        children = gameObject.GetComponentsInChildren<Rigidbody2D>();

        foreach (Rigidbody2D child in children)
        {

            // This test does not depend on child, and the inner loops below handle every part, so
            // the outer loop stops after its first pass.
            if (death)
            {
                // Detaching first stops the controller's movement from carrying the parts.
                gameObject.transform.parent = null;
                gameObject.GetComponent<Animator>().enabled = false;

				for(int i = 0; i < children.Length; i++)
                {
					children[i].isKinematic = false;
                    children[i].GetComponent<PolygonCollider2D>().enabled = true;
                    // Every part inherits the controller's velocity, so the limp body continues
                    // the controller's motion.
                    children[i].velocity = playerScript.gameObject.GetComponent<Rigidbody2D>().velocity;
                    // PogoBody draws from the pogo range and every other part from the player
                    // range.
                    if (children[i].transform.name == "PogoBody" && torqueOn)
                    {
                        children[i].AddTorque(UnityEngine.Random.Range(torquePogo.x, torquePogo.y));
                    }
                    else if(torqueOn)
                    {
                        children[i].AddTorque(UnityEngine.Random.Range(torquePlayer.x, torquePlayer.y));
                    }


                    if (children[i].transform.name == "PogoBody" && addforceOn)
                    {
                        // Both axes are drawn independently from one range; with addforcePogo
                        // (-50, 50), x and y each fall in [-50, 50].
                        children[i].AddForce(new Vector2(UnityEngine.Random.Range(addforcePogo.x, addforcePogo.y), UnityEngine.Random.Range(addforcePogo.x, addforcePogo.y)));
                    }
                    else if (addforceOn)
                    {
                        children[i].AddForce(new Vector2(UnityEngine.Random.Range(addforcePlayer.x, addforcePlayer.y), UnityEngine.Random.Range(addforcePlayer.x, addforcePlayer.y)));
                    }

                    	
				}

                // Runs after the loop, so if this object's own Rigidbody2D was in the array, the
                // collider the loop enabled ends up disabled.
                this.gameObject.GetComponent<PolygonCollider2D>().enabled = false;

            }

            else if (!death)
            {
                // Stops every pending crying chain started by collisions.
                CancelInvoke("CharacterCrying");
                this.gameObject.GetComponent<Animator>().enabled = true;

                if (gameObject.transform.parent == null)
                {
                    // Reparents only when detached, so setParts then places the root relative to
                    // the controller.
                    gameObject.transform.parent = playerScript.gameObject.transform;
                }

				setParts();

				for(int i = 0; i < children.Length; i++)
                {
					if(children[i].transform.name == "PogoBody") //prevents the pogo from falling off
                    {
						children[i].isKinematic = true;
                        children[i].GetComponent<PolygonCollider2D>().enabled = true;
                    }
                    else
                    {
						children[i].isKinematic = true;
                        children[i].GetComponent<PolygonCollider2D>().enabled = false;
                    }
				}

                this.gameObject.GetComponent<PolygonCollider2D>().enabled = true;

            }
            break;
        }
    }

    void CharacterCrying()
    {
        // Reschedules itself until cancelled. A still torso (each component within ±0.1) cries and
        // checks again after 3 seconds; a moving one checks again after 2 seconds without sound.
        if (torso.GetComponent<Rigidbody2D> ().velocity.x < .1f && 
			torso.GetComponent<Rigidbody2D> ().velocity.x > -.1f &&
			torso.GetComponent<Rigidbody2D> ().velocity.y < .1f && 
			torso.GetComponent<Rigidbody2D> ().velocity.y > -.1f )
        {
            SoundManager.PlaySFX(SoundManager.LoadFromGroup("CharacterCrying"));
            Invoke("CharacterCrying", 3f);
        }
        else
        {
            Invoke("CharacterCrying", 2f);
        }
    }

}
