using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One instance sits on each pogo button; the GameObject name ("Pogo1Button", "Pogo2Button",
/// "Pogo3Button") picks which saved pogo it reads and writes, so renaming a button in the scene
/// silently disconnects it from its data.
/// </summary>
public class PogoAttributesGUI : MonoBehaviour {

	public Sprite normalSprite;
	public Sprite pressedSprite;

	public bool isOpen;
	public bool isChosen;

	public int usedPoints;
	public Transform levelText;
	public GameObject leftCornerPogoName;
	public GameObject leftCornerLevel;
	public GameObject AllAttributes;
	public GameObject[] otherPogoButtons;
	public GameObject[] atributePanels;

	public GameObject[] otherAtributesInButton;

	// Use this for initialization
	void Start () {
		
	}

	//Checks if the button is open for use
	bool CheckIsOpen ()
	{
		return true;
		
	}

	//Chechs from the save if the pogo is currently chosen or not
	//Runs everytime you switch between menus 
	public void StartWhenClicked ()
	{
		// check if the button that was clicked is First Pogo
		if (gameObject.name == "Pogo1Button") 
		{
			// PlayerPrefs.GetInt returns 0 for a missing key, so a pogo that was never saved
			// starts as not chosen.
			if (PlayerPrefs.GetInt ("Pogo1Chosen") == 1) 
			{
				isChosen = true;
			}
			else 
			{
				isChosen = false;
			}
		}

		// check if the button that was clicked is Second Pogo
		if (gameObject.name == "Pogo2Button") 
		{
			if (PlayerPrefs.GetInt ("Pogo2Chosen") == 1) 
			{
				isChosen = true;
			}
			else 
			{
				isChosen = false;
			}
		}

		// check if the button that was clicked is Third Pogo
		if (gameObject.name == "Pogo3Button") 
		{
			if (PlayerPrefs.GetInt ("Pogo3Chosen") == 1) 
			{
				isChosen = true;
			}
			else 
			{
				isChosen = false;
			}
		}
		// Runs even when no name matched, in which case isChosen keeps whatever value it had
		// before.
		ChangeAtributes ();
	}

	//Changes the pogo attributes to display the pogo name and attribute points in the front end
	void ChangeAtributes ()
	{
		//if the button is available to be used
		if (isOpen) 
		{
			// Undoes the grey of a closed pogo.
			GetComponent<Image>().color = new Color (1, 1, 1, 1);
			//Change the pogo number text at the top of the pogo attribute menu
			AllAttributes.GetComponent<ControlPogoPoints>().ChangePogo ();
			//Get the Level text in the button
			levelText = gameObject.transform.Find ("Level");
			//sets the bottom bar which holds used pogo points and time left to get + 1 attr points to active.
			//if its attributes for Pogo 1 it will enable the attribute time and also settings time that disappear when clicked on each one
			//these are always active or unactive based on the pogo numbers
			for (int i =0; i < otherAtributesInButton.Length; i++) 
			{
				// Every entry in otherAtributesInButton is shown again here, undoing the hiding
				// done for a closed pogo.
				otherAtributesInButton[i].SetActive (true);
				// Always targets element 0, so the first entry must carry an UpgradeTimer or this
				// throws; an empty array skips the loop entirely. Invoke with delay 0 schedules
				// UpdateTimer rather than calling it right away.
				otherAtributesInButton[0].GetComponent<UpgradeTimer>().Invoke("UpdateTimer", 0);
			}

			//if the current pogo, that has its atributes show in front is chosen true else false
			if (isChosen) 
			{
				// change its image from no image to pressed on image
				gameObject.GetComponent<Image>().sprite = pressedSprite;
				//means that it's clickable again so we can switch the pogo from choosen to not chosen
				GetComponent<Button>().interactable = true;

				//if the attributes that are shown are for pogo 2
				if (gameObject.name == "Pogo2Button") 
				{
					//change the name at the top of the pogo attribute menu and the level next to it as well
					leftCornerPogoName.GetComponent<Text> ().text = PogoAttributesSave._instance.AirJumpPogo.name;
					// The level shown is what ChangeAtributesWithLevel stored, so a saved level of
					// 0 appears as "LVL 1".
					leftCornerLevel.GetComponentInChildren<Text> ().text = "LVL "+PogoAttributesSave._instance.AirJumpPogo.level;


					// The six panels are matched by index to speed, stability, height, rotation,
					// correction and special; SavePoints reads them back in the same order, so
					// reordering atributePanels swaps attributes between save and display. At
					// least six panels are required.
					atributePanels[0].GetComponent<AtributePoints> ().SavedUsedAttributePoints = PogoAttributesSave._instance.AirJumpPogo.speed;
					atributePanels[1].GetComponent<AtributePoints> ().SavedUsedAttributePoints = PogoAttributesSave._instance.AirJumpPogo.stability;
					atributePanels[2].GetComponent<AtributePoints> ().SavedUsedAttributePoints = PogoAttributesSave._instance.AirJumpPogo.height;
					atributePanels[3].GetComponent<AtributePoints> ().SavedUsedAttributePoints = PogoAttributesSave._instance.AirJumpPogo.rotation;
					atributePanels[4].GetComponent<AtributePoints> ().SavedUsedAttributePoints = PogoAttributesSave._instance.AirJumpPogo.correction;
					atributePanels[5].GetComponent<AtributePoints> ().SavedUsedAttributePoints = PogoAttributesSave._instance.AirJumpPogo.special;

					// Saved points are assigned before CheckPoints so the cap check sees the
					// loaded values rather than the previous pogo's.
					atributePanels[0].GetComponent<AtributePoints> ().CheckPoints (PogoAttributesSave._instance.AirJumpPogo.maxSpeed);
					atributePanels[1].GetComponent<AtributePoints> ().CheckPoints (PogoAttributesSave._instance.AirJumpPogo.maxStability);
					atributePanels[2].GetComponent<AtributePoints> ().CheckPoints (PogoAttributesSave._instance.AirJumpPogo.maxHeight);
					atributePanels[3].GetComponent<AtributePoints> ().CheckPoints (PogoAttributesSave._instance.AirJumpPogo.maxRotation);
					atributePanels[4].GetComponent<AtributePoints> ().CheckPoints (PogoAttributesSave._instance.AirJumpPogo.maxCorrection);
					atributePanels[5].GetComponent<AtributePoints> ().CheckPoints (PogoAttributesSave._instance.AirJumpPogo.maxSpecial);

				} 

				//if the attributes that are shown are for pogo 1
				if (gameObject.name == "Pogo1Button") 
				{
					//change the name at the top of the pogo attribute menu and the level next to it as well
					leftCornerPogoName.GetComponent<Text> ().text = PogoAttributesSave._instance.SuperPogo.name;
					leftCornerLevel.GetComponentInChildren<Text> ().text = "LVL "+PogoAttributesSave._instance.SuperPogo.level;


					atributePanels[0].GetComponent<AtributePoints> ().SavedUsedAttributePoints = PogoAttributesSave._instance.SuperPogo.speed;
					atributePanels[1].GetComponent<AtributePoints> ().SavedUsedAttributePoints = PogoAttributesSave._instance.SuperPogo.stability;
					atributePanels[2].GetComponent<AtributePoints> ().SavedUsedAttributePoints = PogoAttributesSave._instance.SuperPogo.height;
					atributePanels[3].GetComponent<AtributePoints> ().SavedUsedAttributePoints = PogoAttributesSave._instance.SuperPogo.rotation;
					atributePanels[4].GetComponent<AtributePoints> ().SavedUsedAttributePoints = PogoAttributesSave._instance.SuperPogo.correction;
					atributePanels[5].GetComponent<AtributePoints> ().SavedUsedAttributePoints = PogoAttributesSave._instance.SuperPogo.special;

					atributePanels[0].GetComponent<AtributePoints> ().CheckPoints (PogoAttributesSave._instance.SuperPogo.maxSpeed);
					atributePanels[1].GetComponent<AtributePoints> ().CheckPoints (PogoAttributesSave._instance.SuperPogo.maxStability);
					atributePanels[2].GetComponent<AtributePoints> ().CheckPoints (PogoAttributesSave._instance.SuperPogo.maxHeight);
					atributePanels[3].GetComponent<AtributePoints> ().CheckPoints (PogoAttributesSave._instance.SuperPogo.maxRotation);
					atributePanels[4].GetComponent<AtributePoints> ().CheckPoints (PogoAttributesSave._instance.SuperPogo.maxCorrection);
					atributePanels[5].GetComponent<AtributePoints> ().CheckPoints (PogoAttributesSave._instance.SuperPogo.maxSpecial);
				} 

				//if the attributes that are shown are for pogo 3
				if (gameObject.name == "Pogo3Button") 
				{
					//change the name at the top of the pogo attribute menu and the level next to it as well
					leftCornerPogoName.GetComponent<Text> ().text = PogoAttributesSave._instance.TeleportPogo.name;
					leftCornerLevel.GetComponentInChildren<Text> ().text = "LVL "+PogoAttributesSave._instance.TeleportPogo.level;


					atributePanels[0].GetComponent<AtributePoints> ().SavedUsedAttributePoints = PogoAttributesSave._instance.TeleportPogo.speed;
					atributePanels[1].GetComponent<AtributePoints> ().SavedUsedAttributePoints = PogoAttributesSave._instance.TeleportPogo.stability;
					atributePanels[2].GetComponent<AtributePoints> ().SavedUsedAttributePoints = PogoAttributesSave._instance.TeleportPogo.height;
					atributePanels[3].GetComponent<AtributePoints> ().SavedUsedAttributePoints = PogoAttributesSave._instance.TeleportPogo.rotation;
					atributePanels[4].GetComponent<AtributePoints> ().SavedUsedAttributePoints = PogoAttributesSave._instance.TeleportPogo.correction;
					atributePanels[5].GetComponent<AtributePoints> ().SavedUsedAttributePoints = PogoAttributesSave._instance.TeleportPogo.special;

					atributePanels[0].GetComponent<AtributePoints> ().CheckPoints (PogoAttributesSave._instance.TeleportPogo.maxSpeed);
					atributePanels[1].GetComponent<AtributePoints> ().CheckPoints (PogoAttributesSave._instance.TeleportPogo.maxStability);
					atributePanels[2].GetComponent<AtributePoints> ().CheckPoints (PogoAttributesSave._instance.TeleportPogo.maxHeight);
					atributePanels[3].GetComponent<AtributePoints> ().CheckPoints (PogoAttributesSave._instance.TeleportPogo.maxRotation);
					atributePanels[4].GetComponent<AtributePoints> ().CheckPoints (PogoAttributesSave._instance.TeleportPogo.maxCorrection);
					atributePanels[5].GetComponent<AtributePoints> ().CheckPoints (PogoAttributesSave._instance.TeleportPogo.maxSpecial);

				} 

				//update all attribute panels to display 
				for (int i = 0; i < atributePanels.Length; i++) 
				{
					// Runs after every panel has both its saved points and its cap, so no panel
					// redraws with half-updated data.
					atributePanels[i].GetComponent<AtributePoints> ().UpdatePointsToPanel ();
				}
			}
			//If current pogo is not chosen
			else 
			{
				// Unchosen open pogos stay clickable so they can be picked with MakeButtonChosen.
				gameObject.GetComponent<Image> ().sprite = normalSprite;
				GetComponent<Button>().interactable = true;
			}
		} 
		//if pogo is not open then make clicking unable
		else 
		{
			//set the color to be darker and make clicking impossible
			GetComponent<Image>().color = new Color (0.4f,0.4f,0.4f, 1);
			// A closed pogo is dimmed to 40% grey and locked; reopening it needs isOpen set and
			// ChangeAtributes run again, which restores the sprite and the color.
			GetComponent<Button>().interactable = false;
			//since all pogo buttons have not 2 attribute points under its name hid it
			for (int i =0; i < otherAtributesInButton.Length; i++) 
			{
				otherAtributesInButton[i].SetActive (false);
			}
		}
	}

	//makes the button pressed atrributes active and does the same for others that are deactivated.
	//And shows current pogo attributes at the front end
	public void MakeButtonChosen ()
	{
		//if button is open for use
		if (isOpen) 
		{
			// The choice is kept only in memory here; nothing in this class writes the PogoNChosen
			// keys that StartWhenClicked reads.
			isChosen = true;
			//go through all other pogo buttons and make them unchosen below this one then run changeAtrributes that changes their pogo point front end
			for (int i =0; i < otherPogoButtons.Length; i++) 
			{
				// Closed buttons keep their isChosen flag but are still refreshed so they stay
				// dimmed.
				if (otherPogoButtons[i].GetComponent<PogoAttributesGUI>().isOpen) 
				{
					otherPogoButtons[i].GetComponent<PogoAttributesGUI>().isChosen = false;
				}
				// Each other button refreshes before this one, so the shared panels and corner
				// labels end up showing this pogo's data last.
				otherPogoButtons[i].GetComponent<PogoAttributesGUI>().ChangeAtributes ();

			}
			//run this to change point front end for this one
			ChangeAtributes ();
		}
	}
	//runs every attribute point panel instance which means every pogo 
	//attribute point in the management menu so that it also saves into the other pogos in its script
	public void AssignPoints()
	{
		for (int i = 0; i < atributePanels.Length; i++) 
		{
			// Each panel commits its own points first so that SavePoints copies the committed
			// SavedUsedAttributePoints values.
			atributePanels[i].GetComponent<AtributePoints> ().SavePoints();
		}
		
		//Save Pogo points based on this script
		SavePoints ();
		return;
	}

	/// <summary>
	/// Copies the shared panel values into the pogo matching this button's name, then writes that
	/// pogo to PlayerPrefs at once.
	/// </summary>
	public void SavePoints()
	{
		//if the script was made by Pogo 2 button and all used points are reseted
		if (gameObject.name == "Pogo2Button")
		{
			PogoAttributesSave._instance.AirJumpPogo.speed = atributePanels [0].GetComponent<AtributePoints> ().SavedUsedAttributePoints ;
			PogoAttributesSave._instance.AirJumpPogo.stability = atributePanels [1].GetComponent<AtributePoints> ().SavedUsedAttributePoints ;
			PogoAttributesSave._instance.AirJumpPogo.height = atributePanels [2].GetComponent<AtributePoints> ().SavedUsedAttributePoints ;
			PogoAttributesSave._instance.AirJumpPogo.rotation = atributePanels [3].GetComponent<AtributePoints> ().SavedUsedAttributePoints ;
			PogoAttributesSave._instance.AirJumpPogo.correction = atributePanels [4].GetComponent<AtributePoints> ().SavedUsedAttributePoints ;
			PogoAttributesSave._instance.AirJumpPogo.special = atributePanels [5].GetComponent<AtributePoints> ().SavedUsedAttributePoints;

			// unUsedPoints and usedPoints come from the one ControlPogoPoints shared by all
			// buttons, so they must describe the current pogo when this runs.
			PogoAttributesSave._instance.AirJumpPogo.usablePoints = AllAttributes.GetComponent<ControlPogoPoints> ().unUsedPoints;
			PogoAttributesSave._instance.AirJumpPogo.usedPoints = AllAttributes.GetComponent<ControlPogoPoints> ().usedPoints;
			PogoAttributesSave._instance.SavePogoAtributes (PogoAttributesSave._instance.AirJumpPogo);
		}

		//if the script was made by Pogo 1 button and all used points are reseted
		if (gameObject.name == "Pogo1Button") 
		{
			PogoAttributesSave._instance.SuperPogo.speed = atributePanels [0].GetComponent<AtributePoints> ().SavedUsedAttributePoints ;
			PogoAttributesSave._instance.SuperPogo.stability = atributePanels [1].GetComponent<AtributePoints> ().SavedUsedAttributePoints ;
			PogoAttributesSave._instance.SuperPogo.height = atributePanels [2].GetComponent<AtributePoints> ().SavedUsedAttributePoints ;
			PogoAttributesSave._instance.SuperPogo.rotation = atributePanels [3].GetComponent<AtributePoints> ().SavedUsedAttributePoints ;
			PogoAttributesSave._instance.SuperPogo.correction = atributePanels [4].GetComponent<AtributePoints> ().SavedUsedAttributePoints ;
			PogoAttributesSave._instance.SuperPogo.special = atributePanels [5].GetComponent<AtributePoints> ().SavedUsedAttributePoints;

			PogoAttributesSave._instance.SuperPogo.usablePoints = AllAttributes.GetComponent<ControlPogoPoints> ().unUsedPoints;
			PogoAttributesSave._instance.SuperPogo.usedPoints = AllAttributes.GetComponent<ControlPogoPoints> ().usedPoints;
			PogoAttributesSave._instance.SavePogoAtributes (PogoAttributesSave._instance.SuperPogo);
		}

		//if the script was made by Pogo 3 button and all used points are reseted
		if (gameObject.name == "Pogo3Button") 
		{
			PogoAttributesSave._instance.TeleportPogo.speed = atributePanels [0].GetComponent<AtributePoints> ().SavedUsedAttributePoints ;
			PogoAttributesSave._instance.TeleportPogo.stability = atributePanels [1].GetComponent<AtributePoints> ().SavedUsedAttributePoints ;
			PogoAttributesSave._instance.TeleportPogo.height = atributePanels [2].GetComponent<AtributePoints> ().SavedUsedAttributePoints ;
			PogoAttributesSave._instance.TeleportPogo.rotation = atributePanels [3].GetComponent<AtributePoints> ().SavedUsedAttributePoints ;
			PogoAttributesSave._instance.TeleportPogo.correction = atributePanels [4].GetComponent<AtributePoints> ().SavedUsedAttributePoints ;
			PogoAttributesSave._instance.TeleportPogo.special = atributePanels [5].GetComponent<AtributePoints> ().SavedUsedAttributePoints;

			PogoAttributesSave._instance.TeleportPogo.usablePoints = AllAttributes.GetComponent<ControlPogoPoints> ().unUsedPoints;
			PogoAttributesSave._instance.TeleportPogo.usedPoints = AllAttributes.GetComponent<ControlPogoPoints> ().usedPoints;
			PogoAttributesSave._instance.SavePogoAtributes (PogoAttributesSave._instance.TeleportPogo);
		}

		//reset the points for the current pogo to 0 and update its atributepoints in the different menus
		AllAttributes.GetComponent<ControlPogoPoints> ().ChangePogo ();
		// Reloads the display from the just-saved data so the panels match what was stored.
		ChangeAtributes ();
		return;

	}
}
