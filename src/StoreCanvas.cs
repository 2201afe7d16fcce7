/*
 * Drives the store and settings panels of the map screen. Each purchase first fills a confirmation
 * panel's text and button through a SetValuesFor method. That button's listeners later shut the
 * panel and record the diamond spend as a GameAnalytics sink event. Shutting a panel asks the
 * MapCanvas found in Start to refresh its XP, shield and currency display. The pogo upgrade panel
 * runs a half-second text loop that reschedules itself, and mute states are kept in PlayerPrefs
 * and mirrored in two toggles.
 */
using UnityEngine;
using UnityEngine.UI;
using GameAnalyticsSDK;

public class StoreCanvas : MonoBehaviour {
	
	/// <summary>
	/// Hidden in Start; the confirm buttons close indexes 5 to 8, so the array needs at least nine
	/// entries.
	/// </summary>
	public GameObject[] StorePanels;
	GameObject MapGUICanvas;
	public GameObject PogoUpgradeTimer;
	public GameObject skipTimerButton;
	public GameObject pogo1;
	public GameObject pogo2;
	public GameObject pogo3;
	public GameObject RefillTextField;
	public GameObject IncreaseTextField;
	public GameObject XpTextField;
	public GameObject ShieldTextField;
	public GameObject RefillButton;
	public GameObject IncreaseButton;
	public GameObject XpBoostButton;
	public GameObject BuyShieldButton;
	public GameObject SkipTimerText;
	public GameObject BuyBoltsButton;
	public GameObject ConfirmAssignButton;
	/// <summary>
	/// Diamond prices read when the confirm panels are filled; refillCost and increaseCost stay 0
	/// until SetValuesInTicketShop runs.
	/// </summary>
	private int xpBoostCost = 0;
	private int refillCost = 0;
	private int increaseCost = 0;
	private int shieldCost = 0;
	private int muteMusic;
	private int muteSfx;
	public Toggle musicToggle;
	public Toggle sfxToggle;
	public Toggle faceToggle;
	public Text playerName;
	public Text playerLevel;
	public Text playerMessage;
	
	void Start () {
		
		for(int i = 0; i < StorePanels.Length; i++){
			StorePanels[i].SetActive(false);
		}
		MapGUICanvas = GameObject.Find("MapGUICanvas");
		SetMutes();
	}
	
	void Update () {
		
	}
	
	/// <summary>
	/// The XP and currency refreshes go through Invoke by method name with zero delay, so they are
	/// scheduled rather than run inside this call.
	/// </summary>
	public void ShutPanel(GameObject panel){
		panel.SetActive(false);
		MapGUICanvas.GetComponent<MapCanvas>().Invoke("ChangeXPBarAndText", 0f);
		MapGUICanvas.GetComponent<MapCanvas>().ShieldTextAndTime();
		MapGUICanvas.GetComponent<MapCanvas>().Invoke("SetCurrenciesText", 0f);
		// Without this CancelInvoke the upgrade text loop would keep rescheduling itself while its
		// panel is hidden.
		if(panel.name == "PogoUpgradePanel"){
			CancelInvoke("UpdatePogoUpgradeTime");
			MapGUICanvas.GetComponent<MapCanvas>().Invoke("SetPogoUpgradeTime", 0f);
		}		
	}
	
	/// <summary>
	/// Maps the factor to a price and logs it; for example 2.5 logs 150 diamonds under
	/// "xpBoost2.5". The comparisons are exact, so any factor other than 2, 2.5 or 3 logs nothing.
	/// </summary>
	public void BuyXPBoost(float factorAmount){
		int diamonds = 0;
		if(factorAmount == 2){
			diamonds = 100;
			GameAnalytics.NewResourceEvent(GA_Resource.GAResourceFlowType.GAResourceFlowTypeSink, "Diamonds", diamonds, "xpBoost", "xpBoost2");
		}
		if(factorAmount == 2.5f){
			diamonds = 150;
			GameAnalytics.NewResourceEvent(GA_Resource.GAResourceFlowType.GAResourceFlowTypeSink, "Diamonds", diamonds, "xpBoost", "xpBoost2.5");
		}
		if(factorAmount == 3){
			diamonds = 200;
			GameAnalytics.NewResourceEvent(GA_Resource.GAResourceFlowType.GAResourceFlowTypeSink, "Diamonds", diamonds, "xpBoost", "xpBoost3");
		}
	}
	
	public void TicketsRefil(int cost){
		GameAnalytics.NewResourceEvent(GA_Resource.GAResourceFlowType.GAResourceFlowTypeSink, "Diamonds", cost, "tickets", "ticketsRefill");
	}
	
	public void BuyExtraTicket(int cost){
		GameAnalytics.NewResourceEvent(GA_Resource.GAResourceFlowType.GAResourceFlowTypeSink, "Diamonds", cost, "tickets", "extraTickets");
	}
	
	public void BuyDiamonds(int moneyAmount){

	}
	
	/// <summary>
	/// Same pattern as BuyXPBoost: 1, 3 or 7 days log 100, 150 or 200 diamonds, and any other count
	/// logs nothing.
	/// </summary>
	public void BuyShield(int amountDays){
		int diamonds = 0;
		if(amountDays == 1){
			diamonds = 100;
			GameAnalytics.NewResourceEvent(GA_Resource.GAResourceFlowType.GAResourceFlowTypeSink, "Diamonds", diamonds, "shield", "shield1");
		}
		if(amountDays == 3){
			diamonds = 150;
			GameAnalytics.NewResourceEvent(GA_Resource.GAResourceFlowType.GAResourceFlowTypeSink, "Diamonds", diamonds, "shield", "shield3");
		}
		if(amountDays == 7){
			diamonds = 200;
			GameAnalytics.NewResourceEvent(GA_Resource.GAResourceFlowType.GAResourceFlowTypeSink, "Diamonds", diamonds, "shield", "shield7");
		}
	}
	
	/// <summary>
	/// Writes fixed timer and price text and reschedules itself after 0.5 s. It keeps repeating
	/// until ShutPanel or SkipTimerWithDiamonds cancels it by name.
	/// </summary>
	public void UpdatePogoUpgradeTime(){
		if(!skipTimerButton.activeSelf){
			skipTimerButton.SetActive(true);
		}
		if(!SkipTimerText.activeSelf){
			SkipTimerText.SetActive(true);
		}
		PogoUpgradeTimer.GetComponent<Text>().text = "Time left:\n2d 3h";
		skipTimerButton.GetComponentInChildren<Text>().text = "99 diamonds";
		Invoke("UpdatePogoUpgradeTime",0.5f);
	}
	
	/// <summary>
	/// Cancelling first keeps the loop from showing the skip button and label again after they are
	/// hidden below.
	/// </summary>
	public void SkipTimerWithDiamonds(){
		CancelInvoke("UpdatePogoUpgradeTime");
		PogoUpgradeTimer.GetComponent<Text>().text = "Upgrade Completed";
		SkipTimerText.SetActive(false);
		skipTimerButton.SetActive(false);
	}
	
	public void OpenShutPanel(GameObject openPanel, GameObject shutPanel){
		openPanel.SetActive(true);
		shutPanel.SetActive(false);
	} 
	
	/// <summary>
	/// Must run before the refill or increase confirmations are filled, otherwise they show and log
	/// a cost of 0.
	/// </summary>
	public void SetValuesInTicketShop(){
		refillCost = 100;
		increaseCost = 200;
	}
	
	/// <summary>
	/// RemoveAllListeners drops listeners added by earlier calls, so one click does not buy several
	/// times. The panel is shut first and then the spend is logged. The lambda reads refillCost at
	/// click time, not at setup.
	/// </summary>
	public void SetValuesForTicketRefill(){
		RefillTextField.GetComponent<Text>().text = "Are you sure you want to refill tickets with " + refillCost + " diamonds?";
		RefillButton.GetComponentInChildren<Text>().text = refillCost.ToString();
		RefillButton.GetComponent<Button>().onClick.RemoveAllListeners();
		RefillButton.GetComponent<Button>().onClick.AddListener(() => ShutPanel(StorePanels[5]));
		RefillButton.GetComponent<Button>().onClick.AddListener(() => TicketsRefil(refillCost));
	}
	
	public void SetValuesForTicketIncrease(){
		IncreaseTextField.GetComponent<Text>().text = "Are you sure you want to increase ticket capacity with " + increaseCost + " diamonds?";
		IncreaseButton.GetComponentInChildren<Text>().text = increaseCost.ToString();
		IncreaseButton.GetComponent<Button>().onClick.RemoveAllListeners();
		IncreaseButton.GetComponent<Button>().onClick.AddListener(() => ShutPanel(StorePanels[6]));
		IncreaseButton.GetComponent<Button>().onClick.AddListener(() => BuyExtraTicket(increaseCost));
	}
	
	/// <summary>
	/// The prices are 2 → 100, 2.5 → 150 and 3 → 200, and any other factor keeps the previous
	/// price. The factor parameter is captured for BuyXPBoost.
	/// </summary>
	public void SetValuesForBoostConfirm(float factor){
		if(factor == 2){
			xpBoostCost = 100;
		}
		if(factor == 2.5f){
			xpBoostCost = 150;
		}
		if(factor == 3){
			xpBoostCost = 200;
		}

		XpTextField.GetComponent<Text>().text = "Are you sure you want to buy " + factor +"x XP boost for 1 day with " + xpBoostCost + " diamonds?";
		XpBoostButton.GetComponentInChildren<Text>().text = xpBoostCost.ToString();
		XpBoostButton.GetComponent<Button>().onClick.RemoveAllListeners();
		XpBoostButton.GetComponent<Button>().onClick.AddListener(() => ShutPanel(StorePanels[7]));
		XpBoostButton.GetComponent<Button>().onClick.AddListener(() => BuyXPBoost(factor));
	}
	
	/// <summary>
	/// For 7 days the label reads "1 week". Any other day count gets an empty label and keeps the
	/// previous shieldCost.
	/// </summary>
	public void SetValuesForBuyShieldsConfirm(int days){
		string DaysOfShield = string.Empty;
		if(days == 1){
			shieldCost = 100;
			DaysOfShield = "1 day";
		}
		if(days == 3){
			shieldCost = 150;
			DaysOfShield = "3 days";
		}
		if(days == 7){
			shieldCost = 200;
			DaysOfShield = "1 week";
		}

		ShieldTextField.GetComponent<Text>().text = "Are you sure you want to buy a shield for " +  DaysOfShield + " with " + shieldCost + " diamonds?";
		BuyShieldButton.GetComponentInChildren<Text>().text = shieldCost.ToString();
		BuyShieldButton.GetComponent<Button>().onClick.RemoveAllListeners();
		BuyShieldButton.GetComponent<Button>().onClick.AddListener(() => ShutPanel(StorePanels[8]));
		BuyShieldButton.GetComponent<Button>().onClick.AddListener(() => BuyShield(days));
	}
	
	/// <summary>
	/// Every pogo marked chosen gets its points assigned, so more than one can be saved per call.
	/// </summary>
	public void SavePogoPoints(){
			if(pogo1.GetComponent<PogoAttributesGUI>().isChosen){
				pogo1.GetComponent<PogoAttributesGUI>().AssignPoints();
			}
			if(pogo2.GetComponent<PogoAttributesGUI>().isChosen){
				pogo2.GetComponent<PogoAttributesGUI>().AssignPoints();
			}
			if(pogo3.GetComponent<PogoAttributesGUI>().isChosen){
				pogo3.GetComponent<PogoAttributesGUI>().AssignPoints();
			}
			PricesToBolts();
	}
	
	/// <summary>
	/// If several pogos are marked chosen, the later checks overwrite the earlier ones, so pogo3
	/// wins. If none is chosen, the stored values are left as they were.
	/// </summary>
	public void EquipPogo(){
			if(pogo1.GetComponent<PogoAttributesGUI>().isChosen){
				PlayerPrefs.SetInt("Pogo1Chosen", 1);
				PlayerPrefs.SetInt("Pogo2Chosen", 0);
				PlayerPrefs.SetInt("Pogo3Chosen", 0);
			}
			if(pogo2.GetComponent<PogoAttributesGUI>().isChosen){
				PlayerPrefs.SetInt("Pogo1Chosen", 0);
				PlayerPrefs.SetInt("Pogo2Chosen", 1);
				PlayerPrefs.SetInt("Pogo3Chosen", 0);
			}
			if(pogo3.GetComponent<PogoAttributesGUI>().isChosen){
				PlayerPrefs.SetInt("Pogo1Chosen", 0);
				PlayerPrefs.SetInt("Pogo2Chosen", 0);
				PlayerPrefs.SetInt("Pogo3Chosen", 1);
			}
	}
	
	public void PricesToBolts(){
		BuyBoltsButton.GetComponentInChildren<Text>().text = "1000 C";
		ConfirmAssignButton.GetComponentInChildren<Text>().text = "120 C";
	}
	
	/// <summary>
	/// GetInt returns 0 for a missing key, so a first run shows both toggles on. The two calls at
	/// the end apply the toggle states to SoundManager and save them back as 0 or 1.
	/// </summary>
	void SetMutes(){
		muteMusic = PlayerPrefs.GetInt("MuteMusic");
		if(muteMusic == 1){
			musicToggle.isOn = false;
		}
		else if(muteMusic == 0){
			musicToggle.isOn = true;
		}
		muteSfx = PlayerPrefs.GetInt("MuteSFX");
		if(muteSfx == 1){
			sfxToggle.isOn = false;
		}
		else if(muteSfx == 0){
			sfxToggle.isOn = true;
		}
		MuteMusic();
		MuteSfx();
	}
	
	/// <summary>
	/// Toggle on means the music plays. The state is written at once with PlayerPrefs.Save.
	/// </summary>
	public void MuteMusic(){
		if(!musicToggle.isOn){
			SoundManager.MuteMusic(true);
			muteMusic = 1;
		}
		if(musicToggle.isOn){
			SoundManager.MuteMusic(false);
			muteMusic = 0;
		}
		PlayerPrefs.SetInt("MuteMusic", muteMusic);
		PlayerPrefs.Save();
	}
	
	public void MuteSfx(){
		if(!sfxToggle.isOn){
			SoundManager.MuteSFX(true);
			muteSfx = 1;
		}
		if(sfxToggle.isOn){
			SoundManager.MuteSFX(false);
			muteSfx = 0;
		}
		PlayerPrefs.SetInt("MuteSFX", muteSfx);
		PlayerPrefs.Save();
	}
	
	public void ConnectFacebook(){
		if(!faceToggle.isOn){
			
		}
		if(faceToggle.isOn){
			
		}
	}
	
	public void GetPlayerMultiPlayerStuff(){
		playerName.text = "PlayerOne";
		playerLevel.text = "68";
		playerMessage.text = "Moi mitä kullu?";
	}
}
