/*
 * Handles menu buttons. LoadScene plays the menu sound, then loads through the LoadingScreen on
 * the "Splash Screen Holder" object if Start found one, or directly with Application.LoadLevel
 * otherwise. QuitGame exits the application.
 */
using UnityEngine;

public class MenuButtonSelections : MonoBehaviour {

	// Use this for initialization
    private LoadingScreen loadLevel;

    GameObject SplashScreen;

	void Start () {
        
        SplashScreen = GameObject.Find("Splash Screen Holder");
        if(SplashScreen != null)
        {
            loadLevel = SplashScreen.GetComponent<LoadingScreen>();
        }
	}
	
    public void LoadScene(int level)
    {
        SoundManager.PlaySFX("menueteen_ph");

        if(loadLevel != null)
        {
            loadLevel.StartLoadLevel(level);
        }
        else
        {
            Application.LoadLevel(level);
        }
        
    }

	public void QuitGame()
	{
		Application.Quit();
	}

	// Update is called once per frame
	void Update () {
	
	}

}
