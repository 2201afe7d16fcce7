/*
 * Runs the rotation tutorial unless a GSsimple flag turns it off for the level. When the crate
 * explodes, it shows the SmoothBlack overlay and blocks rotation acceleration. Each frame it
 * chooses hint animations from the corner button states and overlay flags, and it prompts a
 * release when the player tilts into range. The public stopped, end and end2 steps reveal or hide
 * the controls, and end2 disables the component.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Tutorial : MonoBehaviour
{
	public int tutorial = 1;
	public GameObject arrowRight;
	public GameObject arrowLeft;
	public GameObject holdRight;
	public GameObject holdLeft;
	private SmoothBlack sb;
	private boxCol box;
	private GameObject player;
	private bool first = true;
	public GameObject disableTurnRight;
	public GameObject disableTurnLeft;
	public float angle = 300;
	
	private CornerButtons cornerButtonsScript;

	// Use this for initialization
	void Start ()
	{
		// Setting enabled to false stops later Update calls but not the rest of Start, so the
		// lookups below still run.
		if(GSsimple.instance.lvlNum == 1){
			if(GSsimple.instance.amb_site){
				if(GSsimple.instance.amb_siteLevel1){
					GetComponent<Tutorial>().enabled = false;
				}
			}
		}
		else if(GSsimple.instance.lvlNum == 2){
			if(GSsimple.instance.amb_site){
				if(GSsimple.instance.amb_siteLevel2){
					GetComponent<Tutorial>().enabled = false;
				}
			}
		}

		cornerButtonsScript = GameObject.Find ("GameGUICanvas").GetComponent<CornerButtons> ();
		sb = GameObject.Find ("SmoothBlack").GetComponent<SmoothBlack> ();
		box = GameObject.Find ("crate").GetComponent<boxCol> ();
		player = GameObject.Find ("PlayerControllerTEST");
		
		if (tutorial == 1){
		player.GetComponent<PhysicsTEST>().pumpOn = false;
		}

		if (tutorial == 2){
			
		}

	}

	void Update()
	{
		// On the first ground contact, all hints are hidden, both turn blockers are shown and the
		// time scale goes back to 1.
		if(player.GetComponent<PhysicsTEST>().FirstTimeToGround){

			holdRight.SetActive (false);
			holdLeft.SetActive (false);
			arrowRight.SetActive (false);
			arrowLeft.SetActive (false);
			disableTurnLeft.SetActive (true);
			disableTurnRight.SetActive (true);
			player.GetComponent<PhysicsTEST>().disableRotAccel(false);
			Time.timeScale = 1;
		}




		if (sb.tutorial == false)
		{
			holdRight.SetActive (false);
			holdLeft.SetActive (false);
		}
		
		 // Element 1 drives the right-hand hints and element 0 the left-hand ones.
		 if (cornerButtonsScript.ButtonAttributes [1] == false) {
			if (sb.disabled == true) {
				holdRight.GetComponent<Animator>().Play ("HoldAnim");
				arrowRight.GetComponent<Animator>().Play ("Empty");
			}
			else{
				arrowRight.GetComponent<Animator>().Play ("RightRotate anim");
				holdRight.GetComponent<Animator>().Play ("HoldAnim");
			}
		}
		
		else if (cornerButtonsScript.ButtonAttributes [1] == true) {
			if (sb.disabled == true) {
				arrowRight.GetComponent<Animator>().Play ("Empty");
				holdRight.GetComponent<Animator>().Play ("HoldAnim");
			}
			else{
			arrowRight.GetComponent<Animator>().Play ("Empty");
			holdRight.GetComponent<Animator>().Play ("Empty");
			}

		}
		
		 if (cornerButtonsScript.ButtonAttributes [0] == false) {
			arrowLeft.GetComponent<Animator>().Play ("LeftRotate anim");
			holdLeft.GetComponent<Animator>().Play ("HoldAnim");
		}
		
		else if (cornerButtonsScript.ButtonAttributes [0] == true) {
			arrowLeft.GetComponent<Animator>().Play ("Empty");
			holdLeft.GetComponent<Animator>().Play ("Empty");
			}
		// The first flag makes strt run once, on the first frame after the crate has exploded.
		if(box.splode){
			if(first){
				strt ();
				first = false;
			}
		}
		// With the default angle of 300, a tilt of 250 triggers the prompt and a tilt of 310 does
		// not. Once end sets disabled3, the prompt stops firing.
		if (player.transform.eulerAngles.z > 200){
			if(player.transform.eulerAngles.z < angle){
				if(sb.disabled3 == false){
					sb.RunLerpBlackAlphaFalse();
					sb.disabled = true;
					holdRight.GetComponent<Text>().text = "Release!";
				}
			}
		}

	}


	void strt()
	{
		player.GetComponent<PhysicsTEST>().disableRotAccel(true); 
		sb.tutorial = true;
		sb.gameObject.SetActive (true);
		sb.RunLerpBlackAlphaFalse ();
		// The coroutine is started by name, so renaming disabled2Timer breaks this at runtime.
		// After 0.6 s it sets sb.disabled2.
		StartCoroutine("disabled2Timer");
	}

	public void stopped()
	{
		disableTurnRight.SetActive(false);
		arrowRight.SetActive (true);
		holdRight.SetActive (true);
		}

	/// <summary>
	/// For tutorial 1 this closes the overlay and finishes through end2. For tutorial 2 it opens
	/// the left-hand controls instead.
	/// </summary>
	public void end()
	{


		arrowRight.SetActive (false);
		holdRight.SetActive (false);
		disableTurnRight.SetActive (true);
		
		
		if (tutorial == 1) {
			
			sb.tutorial = false;
			sb.close();
			player.GetComponent<PhysicsTEST>().disableRotAccel(false); 
			end2();
		}
		
		
		
		if (tutorial == 2) {
			disableTurnLeft.SetActive (false);
			arrowLeft.SetActive (true);
			holdLeft.SetActive (true);

			sb.disabled3 = true;
			player.GetComponent<PhysicsTEST>().disableRotAccel(false); 
		}
	}
	
	IEnumerator disabled2Timer(){
		yield return new WaitForSeconds(.6f);
		sb.disabled2 = true;}

	/// <summary>
	/// Disabling the component ends all per-frame hint updates.
	/// </summary>
	public void end2()
	{
		disableTurnLeft.SetActive(true);
		arrowLeft.SetActive (false);
		holdLeft.SetActive (false);
		cornerButtonsScript.ButtonAttributes [0] = false;
		enabled = false;
		
		}

}
