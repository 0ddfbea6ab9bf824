/*
 * Shop entry whose Cursed method acts by Kind. Kind 0 buys a one-off item once coins reach Price,
 * saving Purchased under PurchaseKey and showing str. Kind 1 trades Price coins for Amount lives.
 * Kind 2 adds Price coins with no check. Once a Kind 0 item is bought, each Update hides the shop
 * object and makes ItemObject's OptionSelector selectable.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames.BasicApi;
using GooglePlayGames;

public class ShopItem : MonoBehaviour
{
	public int Price;
	// Use this for initialization
	public int Purchased;
	public int Kind;
	public int Amount;
	public Text Label;
	public bool IsActive;
	public string str;
	public string PurchaseKey;
	public GameObject ItemObject;
	void Start () 
	{
		Purchased=PlayerPrefs.GetInt(PurchaseKey);
	}

	public void Cursed()
	{
		PlayerStats solid=GameObject.Find("Solid").GetComponent<PlayerStats>();
		if((Kind==0)&&(solid.coin>=Price))
		{
			{
				Label.text=str;
				solid.coin=solid.coin-Price;
				Purchased=1;
			}
			PlayerPrefs.SetInt(PurchaseKey,Purchased);
		}
		if((Kind==1)&&(solid.coin>=Price))
		{
			solid.coin=solid.coin-Price;
			solid.lives=solid.lives+Amount;
		}
		if(Kind==2)
		{
			solid.coin=solid.coin+Price;
		}
	}
	void Update ()
	{
		OptionSelector selector=ItemObject.GetComponent<OptionSelector>();
		if((Purchased==1)&&(Kind==0))
		{
			gameObject.SetActive(false);
			Label.text=str;
			selector.IsSelectable=true;
		}
	}
}
