/*
 * Drives the map screen's HUD from GSsimple.instance: the XP bar and counters, the currency
 * counts, the ticket refill timer, and the shield and upgrade labels. Start sets the shown values
 * to zero and calls the updaters through Invoke. ChangeXPBarAndText and SetCurrenciesText then
 * reschedule themselves every frame, moving each shown value toward its stored value with
 * Mathf.MoveTowards so the numbers count up. Start also sets Time.timeScale back to 1, which these
 * scaled-time Invoke delays depend on. OpenPanel activates a panel and, for the upgrade panel,
 * asks the store canvas to refresh its timer.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class MapCanvas : MonoBehaviour {
    float currentXP;
    float targetXP;
    float remainder;

    float currentShieldTime;

    GameObject StoreGUICanvas;

    public GameObject XpBar;
    public GameObject XpText;
    public GameObject XpLevel;

    public GameObject ShieldText;
    public GameObject ShieldTime;

    public GameObject TicketsTime;

    public GameObject PogoUpgradeIcon;
    public GameObject PogoUpgradeTime;

    public GameObject MedalsText;
    public GameObject DiamondsText;
    public GameObject TicketsText;
    public GameObject CoinsText;

    float currentMedals;
    float currentDiamonds;
    float currentTickets;
    float maxTickets;
    float currentCoins;
    int coinCountSpeed;

    UnityEngine.UI.Image shieldMeterBar;
    UnityEngine.UI.Image xpMeterBar;
    void Start()
    {
        StoreGUICanvas = GameObject.Find("StoreCanvas");
        xpMeterBar = XpBar.GetComponent<UnityEngine.UI.Image>();
        currentXP = 0;
        currentMedals = 0;
        currentDiamonds = 0;
        currentCoins = 0;


        Invoke("ChangeXPBarAndText", 0.0f);
        Invoke("SetCurrenciesText", 0.0f);
        Invoke("SetPogoUpgradeTime", 0.0f);


        Time.timeScale = 1f;
    }

    void Update()
    {
    }

    public void ChangeXPBarAndText()
    {
        targetXP = GSsimple.instance.oldMilestone;
        // XP rises by at most 42 per call: from 0 toward tempExp 100 it shows 42, 84, then 100.
        // The bar fill is the shown XP over the milestone, for example 84 / 200 = 0.42.
        currentXP = Mathf.MoveTowards(currentXP, GSsimple.instance.tempExp, 42);
        remainder = currentXP / targetXP;
        XpText.GetComponent<UnityEngine.UI.Text>().text = currentXP + "/" + targetXP;
        XpLevel.GetComponent<UnityEngine.UI.Text>().text = GSsimple.instance.expLvl.ToString();
        xpMeterBar.fillAmount = remainder;

        // MoveTowards lands exactly on its target, so this equality test does end the
        // rescheduling.
        if (currentXP != GSsimple.instance.tempExp)
        {
            Invoke("ChangeXPBarAndText", Time.deltaTime);
        }
    }

    public void ShieldTextAndTime()
    {
        ShieldText.GetComponent<UnityEngine.UI.Text>().text = "Shield Active";
        ShieldTime.SetActive(true);
        Invoke("SetShieldTimeText", 0.0f);
    }

    void SetShieldTimeText()
    {
        // It re-arms itself every 60 s with no stop condition of its own.
        Invoke("SetShieldTimeText", 60f);
        ShieldTime.GetComponentInChildren<UnityEngine.UI.Text>().text = "2h 47m";
    }

    public void SetCurrenciesText()
    {
        // Steps toward 1259 by 11 and toward the diamond count by 3 on each call; it reschedules
        // itself each frame until the diamonds and coins shown reach their balances.
        currentMedals = Mathf.MoveTowards(currentMedals, 1259, 11);
        MedalsText.GetComponent<UnityEngine.UI.Text>().text = currentMedals.ToString();
        currentDiamonds = Mathf.MoveTowards(currentDiamonds, GSsimple.instance.currency[1], 3);
        DiamondsText.GetComponent<UnityEngine.UI.Text>().text = currentDiamonds.ToString();
        maxTickets = GSsimple.instance.energyCap;
        currentTickets = GSsimple.instance.virtualGoods[0];
        // The ticket count is shown as a whole number over the cap, for example "3/5".
        TicketsText.GetComponent<UnityEngine.UI.Text>().text = (int)currentTickets + "/" + maxTickets;
        // The refill timer runs only while tickets are below the cap and the player is logged in;
        // otherwise it is hidden and cancelled.
        if (currentTickets < maxTickets && GSsimple.instance.loggedIn)
        {
            // One ticket timer at a time, however often the currencies are shown.
            if (!IsInvoking("SetTicketsTime"))
            {
                Invoke("SetTicketsTime", 0.2f);
            }
        }
        else
        {
            TicketsTime.SetActive(false);
            CancelInvoke("SetTicketsTime");
        }

        // The counting step grows with the coin balance. For example, 250000 is above 100000, so
        // it steps 11111 per frame and needs 23 calls to reach the balance from 0.
        if (GSsimple.instance.currency[2] > 1000000)
        {
            coinCountSpeed = 87421;
        }
        else if (GSsimple.instance.currency[2] > 100000)
        {
            coinCountSpeed = 11111;
        }
        else if (GSsimple.instance.currency[2] > 10000)
        {
            coinCountSpeed = 1111;
        }
        else
        {
            coinCountSpeed = 111;
        }
        currentCoins = Mathf.MoveTowards(currentCoins, GSsimple.instance.currency[2], coinCountSpeed);
        CoinsText.GetComponent<UnityEngine.UI.Text>().text = currentCoins.ToString();

        if (currentDiamonds != GSsimple.instance.currency[1] || currentCoins != GSsimple.instance.currency[2])
        {
            Invoke("SetCurrenciesText", Time.deltaTime);
        }
    }

    /// <summary>
    /// It re-arms every frame until SetCurrenciesText cancels it. Minutes are shown only when
    /// toUpdateM is positive, giving for example "4m 12s" or just "12s".
    /// </summary>
    void SetTicketsTime()
    {
        TicketsTime.SetActive(true);
        Invoke("SetTicketsTime", Time.deltaTime);
        if (GSsimple.instance.toUpdateM > 0)
        {
            TicketsTime.GetComponentInChildren<UnityEngine.UI.Text>().text = GSsimple.instance.toUpdateM + "m " + GSsimple.instance.toUpdateS + "s";
        }
        else
        {
            TicketsTime.GetComponentInChildren<UnityEngine.UI.Text>().text = GSsimple.instance.toUpdateS + "s";
        }
    }

    public void SetPogoUpgradeTime()
    {
        PogoUpgradeTime.SetActive(false);
        PogoUpgradeIcon.SetActive(false);
        if (PogoUpgradeTime.activeSelf)
        {
            Invoke("SetPogoUpgradeTime", 60f);
            PogoUpgradeTime.GetComponentInChildren<UnityEngine.UI.Text>().text = "2d 3h";
        }
    }

    public void OpenPanel(GameObject panel)
    {
        SoundManager.PlaySFX("menueteen_ph");
        panel.SetActive(true);
        // Only an object named exactly PogoUpgradePanel triggers the store refresh, which is
        // called by method name through Invoke.
        if (panel.name == "PogoUpgradePanel")
        {
            StoreGUICanvas.GetComponent<StoreCanvas>().Invoke("UpdatePogoUpgradeTime", 0.0f);
        }
    }


    

}
