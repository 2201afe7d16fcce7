/*
 * Shows four currency totals in UI Text labels, read through GSsimple. GetCurrency sends an
 * account details request. Its callback runs SetCurrency, which loads the key, coin, Gold and
 * ticket values and then calls updateCurrency to write the labels. Awake stores the component in
 * the static instance.
 */
using UnityEngine;
 
public class Currency : MonoBehaviour {
	
		 	 
	public static Currency instance;
	public UnityEngine.UI.Text gold;
	public UnityEngine.UI.Text coin;
	public UnityEngine.UI.Text key;
	public UnityEngine.UI.Text ticket;
	int Gold;
	int Key ;
	int Coin;
	int Ticket;
		
	private void Awake()	{		
		instance = this;
	}
	
	 void Update()	{
 
		// Pressing K passes 4 with mode "add" to GSsimple.AddCurrency for coin.
		if ( Input.GetKeyDown(KeyCode.K) )	    {
				 GSsimple.instance.AddCurrency("coin",4,"add");
		}		 
	}
		
 
	public void GetCurrency()	{
		
			new GameSparks.Api.Requests.AccountDetailsRequest().Send((response) =>	{					
					 
				 SetCurrency();
 
			});
	}
 
	void SetCurrency()	{
		
		Key = GSsimple.instance.GetCurrency("key");
		Coin = GSsimple.instance.GetCurrency("coin");
		Gold = GSsimple.instance.GetCurrency("Gold");
		Ticket = GSsimple.instance.GetCurrency("ticket"); 		
				
		updateCurrency();		
	}
	
	
	public void updateCurrency()	{	

		gold.text="Gold: "+Gold;
		key.text="Keys: "+Key;
		coin.text="Coins: "+Coin;
		ticket.text="Tickets: "+Ticket;	
	}
	 
}
