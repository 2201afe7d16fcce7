/*
 * Runs the popup for buying coins with gold as one object that persists across scenes. Awake keeps
 * the first instance and destroys any later copy, and the static buyCoinsInstance gives access to
 * it. Button callbacks show or hide the buy and no-gold popups. Each path that closes the buy
 * popup asks PauseMechanics on GameGUICanvas to run GetSwipe after 0.5 s.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyCoins : MonoBehaviour
{

    public GameObject BuyCoinsPopUp;
    public GameObject BuyCoinsText;
    public GameObject CoinsCostText;
    public GameObject NoGoldPopUp;

    GameObject GameGUIController;

    private static BuyCoins _buyCoinsInstance;

    public static BuyCoins buyCoinsInstance
    {
        get { return _buyCoinsInstance; }
    }


    void Awake()
    {
        if (_buyCoinsInstance == null)
        {
            _buyCoinsInstance = this;
        }
        else if (_buyCoinsInstance != this)
        {
            Destroy(gameObject);
            // The early return stops a duplicate that is being destroyed from also being marked
            // DontDestroyOnLoad.
            return;
        }

        DontDestroyOnLoad(transform.gameObject);
    }

    // Use this for initialization
    void Start()
    {
        BuyCoinsPopUp.SetActive(false);
        NoGoldPopUp.SetActive(false);

        // Looked up again whenever the popup opens, since this object outlives the scene's canvas.
        GameGUIController = GameObject.Find("GameGUICanvas");
    }

    // Update is called once per frame
    void Update()
    {

    }


    // Päivitetään BuyCoins popuppiin oikea teksti
    public void SetBuyCoinsPopUp ()
    {
        BuyCoinsText.GetComponent<Text>().text = "Use 100 gold touch buy the missing 1000 coins";
        CoinsCostText.GetComponent<Text>().text = "Use 100 gold" ;
        BuyCoinsPopUp.SetActive(true);
        GameGUIController = GameObject.Find("GameGUICanvas");
    }

    // Methods called from button panel
    public void IsBuyingCoins (bool isTrue)
    {
        if (isTrue == true)
        {
            BuyCoinsWithGold();
        }
        else 
        {
            BuyCoinsPopUp.SetActive(false);

            // The null check skips the GetSwipe call in scenes that have no GameGUICanvas.
            if(GameGUIController != null)
                GameGUIController.GetComponent<PauseMechanics>().Invoke("GetSwipe", 0.5f);   
        }
    }

    public void BuyCoinsWithGold ()
    {
        // The purchase path closes the popup and logs a message; no coin or gold amounts change
        // here.
        BuyCoinsPopUp.SetActive(false);

        if (GameGUIController != null)
            GameGUIController.GetComponent<PauseMechanics>().Invoke("GetSwipe", 0.5f);

        Debug.Log("Ostettiin kolikot");
    }

    // Method called from button panel
    public void GoToStore (bool isTrue)
    {
        // True only logs a message. False goes from the no-gold popup back to the buy popup.
        if (isTrue == true)
        {
            Debug.Log("This Opens Store");
        }
        else
        {
            BuyCoinsPopUp.SetActive(true);
            NoGoldPopUp.SetActive(false);
        }
    }

}
