/*
 * Keeps a single loading overlay that survives scene loads: the first instance stores itself in
 * the static field, and later copies destroy their own GameObject. StartLoadLevel shows the
 * overlay image and begins an async load that is not allowed to activate until 0.4 s of real time
 * have passed. Update hides the image whenever Application.isLoadingLevel is false.
 */
using UnityEngine;
using System.Collections;

public class LoadingScreen : MonoBehaviour {

    private int sceneNum;
    public GameObject loadingScreenImage;

    private GameObject smoothBlack;
	
	private static LoadingScreen _loadingScreen;

	public static LoadingScreen loadingScreen
	{
		get 
		{
			return _loadingScreen;
		}
	}

	void Awake()
	{
        smoothBlack = GameObject.Find("SmoothBlack");
        

		if(_loadingScreen == null)
		{
			_loadingScreen = this;
		}
		else if (_loadingScreen != this)
		{
			Destroy(gameObject);
            hide();
			return;
		}
        
        _loadingScreen.loadingScreenImage.SetActive(false);

		// Passing the component still keeps its whole GameObject across loads.
		DontDestroyOnLoad(this);
	}

    public void StartLoadLevel(int sceneNume)
    {
        _loadingScreen.loadingScreenImage.SetActive(true);
        sceneNum = sceneNume;
        StartCoroutine("LoadLevel");
    }

    IEnumerator LoadLevel()
    {
        AsyncOperation async = Application.LoadLevelAsync(sceneNum);
        async.allowSceneActivation = false;

        // Real time is used instead of WaitForSeconds, so the 0.4 s hold still ends when
        // Time.timeScale is 0.
        yield return StartCoroutine(WaitForRealSeconds(0.4f));

        async.allowSceneActivation = true;
    }

    IEnumerator WaitForRealSeconds(float time)
    {
        float start = Time.realtimeSinceStartup;

        // The loop ends on the first frame at or after start + time.
        while (Time.realtimeSinceStartup < start + time)
        {
            yield return null;
        }
    }

	void Update()
	{
		if(!Application.isLoadingLevel)
		{

            hide();
		}
		else
		{
            show();
		}
	}

	public static void show()
	{
		if(!InstanceExists()) {
			return;
		}
	}
	
	public static void hide()
	{	
		if(!InstanceExists()) {
			return;
		}

        _loadingScreen.loadingScreenImage.SetActive(false);	
	}
	
	
	private static bool InstanceExists()
	{
		if (!_loadingScreen)
		{
			return false;
		}
		else
		{
			return true;
		}
	}

	
	
}
