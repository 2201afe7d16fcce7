using UnityEngine;

/// <summary>
/// Lazy singleton kept across scene loads; it holds the three pogos and maps them to PlayerPrefs
/// keys built from each pogo's name.
/// </summary>
public class PogoAttributesSave : MonoBehaviour {
	private static PogoAttributesSave m_instance;

	//creates the pogo names which store the name and how many attribute points are in each attribute

	private Pogo airJumpPogo = new Pogo();

	private Pogo superPogo = new Pogo();

	private Pogo teleportPogo = new Pogo();

	public Pogo AirJumpPogo {
		get {
			return airJumpPogo;
		}
		set {
			airJumpPogo = value;
		}
	}

	public Pogo SuperPogo {
		get {
			return superPogo;
		}
		set {
			superPogo = value;
		}
	}

	public Pogo TeleportPogo {
		get {
			return teleportPogo;
		}
		set {
			teleportPogo = value;
		}
	}
	/// <summary>
	/// Accessing this before any instance has awoken creates a new GameObject on the spot, so
	/// callers never get null.
	/// </summary>
	public static PogoAttributesSave _instance
	{
		get 
		{
			//if the instance is null make a new game object called PogoAttributeControl and add the same script to it
			if( m_instance == null )
				m_instance = new GameObject( "PogoAttributeControl" ).AddComponent<PogoAttributesSave>();
			return m_instance; // Return instance
		}
	}
	
	void Awake () {
		//if the current instance is not the same as the new one
		if( m_instance == null )
			m_instance = this;
		else if( m_instance != this )
		{
			//Then destroy the object so that there is not two instances
			Destroy( gameObject );
		}
		// Also called on a duplicate already queued for Destroy; Destroy still removes it at the
		// end of the frame.
		DontDestroyOnLoad( gameObject );

	}

	// Use this for initialization
	void Start () {

		//assing names to 3 Pogos beforehand
		superPogo.name = "Super Pogo";
		// These names are part of every PlayerPrefs key and are matched by string in
		// GetPogoAtributes and ChangeAtributesWithLevel, so changing one orphans its saved data.
		airJumpPogo.name = "Air Jump Pogo";
		teleportPogo.name = "Teleport Pogo";

		// Loading must come before ChangeAtributesWithLevel, which overwrites the caps and, for
		// level 0, the usable points, then saves.
		GetPogoAtributes (superPogo);
		ChangeAtributesWithLevel (superPogo);

		GetPogoAtributes (airJumpPogo);
		ChangeAtributesWithLevel (airJumpPogo);

		GetPogoAtributes (teleportPogo);
		ChangeAtributesWithLevel (teleportPogo);
	}

	//gets the pogo atributes from playerprefs which are saved when they were changed before
	//Saved Pogos Pogo Points attribute are the attributes in the pause stats not the saved in the Playerprefs
	//Pogo Atribute panel is what has all useable atributes and the currently selected atributes
	void GetPogoAtributes (Pogo whichPogo)
	{
		//Checks if usable points are over the max usable points

		if (PlayerPrefs.GetInt (whichPogo.name + "_usablePoints") > PlayerPrefs.GetInt (whichPogo.name + "_maxUsablePoints")) 
		{
			// Clamps stored usable points to the stored maximum before loading; when neither key
			// exists both read 0 and nothing changes.
			PlayerPrefs.SetInt (whichPogo.name + "_usablePoints", PlayerPrefs.GetInt (whichPogo.name + "_maxUsablePoints"));
		}
		//assigns the atribute point values to the ones currently saved in player prefs
		whichPogo.usablePoints = PlayerPrefs.GetInt (whichPogo.name + "_usablePoints");
		whichPogo.maxUsablePoints = PlayerPrefs.GetInt (whichPogo.name + "_maxUsablePoints");
		whichPogo.usedPoints = PlayerPrefs.GetInt (whichPogo.name + "_usedPoints");


		whichPogo.speed = PlayerPrefs.GetInt (whichPogo.name + "_speed");
		whichPogo.maxSpeed = PlayerPrefs.GetInt (whichPogo.name + "_maxSpeed");

		whichPogo.stability = PlayerPrefs.GetInt (whichPogo.name + "_stability");
		whichPogo.maxStability = PlayerPrefs.GetInt (whichPogo.name + "_maxStability");

		whichPogo.height = PlayerPrefs.GetInt (whichPogo.name + "_height");
		whichPogo.maxHeight = PlayerPrefs.GetInt (whichPogo.name + "_maxHeight");

		whichPogo.rotation = PlayerPrefs.GetInt (whichPogo.name + "_rotation");
		whichPogo.maxRotation = PlayerPrefs.GetInt (whichPogo.name + "_maxRotation");

		whichPogo.correction = PlayerPrefs.GetInt (whichPogo.name + "_correction");
		whichPogo.maxCorrection = PlayerPrefs.GetInt (whichPogo.name + "_maxCorrection");

		whichPogo.special = PlayerPrefs.GetInt (whichPogo.name + "_special");
		whichPogo.maxSpecial = PlayerPrefs.GetInt (whichPogo.name + "_maxSpecial");
		//tells what pogo is being currently worked with and saves into these variables without creating new Pogoes
		if (whichPogo.name == "Air Jump Pogo") {
			// whichPogo is already the same object as the field in Start's calls, so this only
			// matters when a different Pogo with a matching name is passed.
			airJumpPogo = whichPogo;
		}
		if (whichPogo.name == "Super Pogo") {
			superPogo = whichPogo;
		}
		if (whichPogo.name == "Teleport Pogo")
		{
			teleportPogo = whichPogo;
		}
		
	}
	//Saves into Playerprefs the current pogo atributes
	public void SavePogoAtributes(Pogo whichPogo)
	{
		//now it assigns to player prefs
		PlayerPrefs.SetInt (whichPogo.name + "_level", whichPogo.level);
		PlayerPrefs.SetInt (whichPogo.name + "_usablePoints", whichPogo.usablePoints);
		PlayerPrefs.SetInt (whichPogo.name + "_maxUsablePoints", whichPogo.maxUsablePoints);
		PlayerPrefs.SetInt (whichPogo.name + "_usedPoints", whichPogo.usedPoints);
		
		PlayerPrefs.SetInt (whichPogo.name + "_speed", whichPogo.speed);
		PlayerPrefs.SetInt (whichPogo.name + "_maxSpeed", whichPogo.maxSpeed);
		
		PlayerPrefs.SetInt (whichPogo.name + "_stability", whichPogo.stability);
		PlayerPrefs.SetInt (whichPogo.name + "_maxStability", whichPogo.maxStability);
		
		PlayerPrefs.SetInt (whichPogo.name + "_height", whichPogo.height);
		PlayerPrefs.SetInt (whichPogo.name + "_maxHeight", whichPogo.maxHeight);
		
		PlayerPrefs.SetInt (whichPogo.name + "_rotation", whichPogo.rotation);
		PlayerPrefs.SetInt (whichPogo.name + "_maxRotation", whichPogo.maxRotation);
		
		PlayerPrefs.SetInt (whichPogo.name + "_correction", whichPogo.correction);
		PlayerPrefs.SetInt (whichPogo.name + "_maxCorrection", whichPogo.maxCorrection);

		PlayerPrefs.SetInt (whichPogo.name + "_special", whichPogo.special);
		PlayerPrefs.SetInt (whichPogo.name + "_maxSpecial", whichPogo.maxSpecial);

		// Flushes to disk right away so a crash after a change does not lose it.
		PlayerPrefs.Save ();
	}

	//Changes the maximum amount of atrribute points each pogo has based on level, but only options for 3 levels exist at the moment, and this only takes effect
	//on Amin atributes panel stats, so not on the pause stats panel stats.
	public void ChangeAtributesWithLevel(Pogo whichPogo)
	{
		//gets level from Playprefs
		whichPogo.level = PlayerPrefs.GetInt (whichPogo.name + "_level");
		//Level 0 means Level 1 and changes atribute points to 1 level levels in the Atribute panel of Main Menu;
		//More usable points = more freedom in atribute panel
		if (whichPogo.level == 0) {
			// A missing level key reads 0, so a fresh pogo gets 4 usable points and is treated as
			// level 1; the new level is saved at the end.
			whichPogo.usablePoints = 4;
			whichPogo.maxUsablePoints = 4;
			whichPogo.level = 1;
		}


		// Levels above 2 set no caps, leaving the values loaded from PlayerPrefs in place.
		if (whichPogo.level == 1)
		{
			if (whichPogo.name == "Air Jump Pogo")
			{
				whichPogo.maxSpeed = 2; //2 = meaning 2 atribute points
				whichPogo.maxStability = 1;
				whichPogo.maxHeight = 4;
				whichPogo.maxRotation = 2;
				whichPogo.maxCorrection = 2;
				whichPogo.maxSpecial = 2;
			}
			else if (whichPogo.name == "Super Pogo") {
				whichPogo.maxSpeed = 1; //2 = meaning 2 atribute points
				whichPogo.maxStability = 3;
				whichPogo.maxHeight = 2;
				whichPogo.maxRotation = 3;
				whichPogo.maxCorrection = 2;
				whichPogo.maxSpecial = 1;
			} 
			else if (whichPogo.name == "Teleport Pogo") {
				whichPogo.maxSpeed = 2; //2 = meaning 2 atribute points
				whichPogo.maxStability = 2;
				whichPogo.maxHeight = 3;
				whichPogo.maxRotation = 1;
				whichPogo.maxCorrection = 1;
				whichPogo.maxSpecial = 3;
			}
		}
		//Level 2
		if (whichPogo.level == 2)
		{
			if (whichPogo.name == "Air Jump Pogo")
			{
				whichPogo.maxSpeed = 3;
				whichPogo.maxStability = 2;
				whichPogo.maxHeight = 5;
				whichPogo.maxRotation = 3;
				whichPogo.maxCorrection = 3;
				whichPogo.maxSpecial = 3;
			}
			else if (whichPogo.name == "Super Pogo") 
			{
				whichPogo.maxSpeed = 2;
				whichPogo.maxStability = 4;
				whichPogo.maxHeight = 3;
				whichPogo.maxRotation = 4;
				whichPogo.maxCorrection = 3;
				whichPogo.maxSpecial = 2;
			} 
			else if (whichPogo.name == "Teleport Pogo") 
			{
				whichPogo.maxSpeed = 3;
				whichPogo.maxStability = 3;
				whichPogo.maxHeight = 4;
				whichPogo.maxRotation = 2;
				whichPogo.maxCorrection = 2;
				whichPogo.maxSpecial = 4;
			}
		}
		// Writes back the normalised level and caps, so the next load reads level 1 instead of 0.
		SavePogoAtributes (whichPogo);
	}
	//Changes the amount of usable points for each pogo by 4 = +4 in the atributes panel, part of the Atribute management menu
	public void ChangeLevel (Pogo whichPogo)
	{
		// Changes only the in-memory pogo; nothing is saved until SavePogoAtributes runs. The max
		// rises with the usable points, so the load-time clamp keeps the +4.
		whichPogo.level ++;
		whichPogo.usablePoints += 4;
		whichPogo.maxUsablePoints += 4;
	}
}
