/*
 * Limits rewarded ads to three rewards a day, in one of two slots chosen by IsSecondSlot; each
 * slot keeps its reward count and the day it reached the limit under its own PlayerPrefs keys. A
 * press below three rewards asks the AdManager on MSQ12321 to play an ad, and Update then copies
 * its RewardState. State 2 grants a reward: lives are raised to at least 1, or to at least 2 in
 * the second slot, and the state is reset to 0. Once the limit is reached, the button shows
 * DayTexture until the date changes.
 */
using UnityEngine;
using System;

public class RewardedAdButton : MonoBehaviour
{
	public int Progress,LastDay,Today,RewardCount;
	public int Flag;
	public bool IsSecondSlot,AdPending;

	public byte AdResult;
	public string DayText;
	public string Label;
	public string Label2;
	public string Label3,Label4;
	public Texture DayTexture,AltTexture;
	void Start () 
	{
		if(IsSecondSlot==false)
		{
			RewardCount=PlayerPrefs.GetInt("X");
		}
		if(IsSecondSlot==true)
		{
			RewardCount=PlayerPrefs.GetInt("KL3");
		}

		if (IsSecondSlot==true)
		{
			LastDay=PlayerPrefs.GetInt("KL");
		}
		if (IsSecondSlot==false)
		{
			LastDay=PlayerPrefs.GetInt("KL1");
		}
	}

	void OnMouseDown()
	{
		if(RewardCount<3)
		{

			AdManager adManager=GameObject.Find("MSQ12321").GetComponent<AdManager>();
			adManager.PlayRewardedAd();
			AdPending=true;
		}

	}

	void Update ()
	{
		AdManager adManager=GameObject.Find("MSQ12321").GetComponent<AdManager>();
		if(AdPending==true)
		{
			AdResult=adManager.RewardState;
		}

		if(AdResult==2)
		{
			RewardCount++;
			PlayerStats solid=GameObject.Find("Solid").GetComponent<PlayerStats>();
			if((IsSecondSlot==true)&&(solid.lives<2))
			{
				solid.lives=2;
			}
			if((IsSecondSlot==false)&&(solid.lives<1))
			{
				solid.lives=1;
			}
			AdResult=0;
			AdPending=false;
			adManager.RewardState=AdResult;
		}
		if(IsSecondSlot==true)
		{
			PlayerPrefs.SetInt("KL3",RewardCount);
		}
		if(!IsSecondSlot)
		{
			PlayerPrefs.SetInt("X",RewardCount);
		}
		// Count 3 becomes 4 at once, so the day is stored only once and any count above 3 means
		// the limit is reached.
		if(RewardCount==3)
		{
			DayText=System.DateTime.Now.ToString("yyyyMMdd");

			LastDay=int.Parse(DayText);
			RewardCount=4;
			if (IsSecondSlot==true)
			{
				PlayerPrefs.SetInt("KL",LastDay);
			}
			if (IsSecondSlot==false)
			{
				
				PlayerPrefs.SetInt("KL1",LastDay);
			}
		}

		DayText=System.DateTime.Now.ToString("yyyyMMdd");
		
		Today=int.Parse(DayText);
		if(RewardCount>3)
		{
			gameObject.renderer.material.mainTexture=DayTexture;
			
			// The day is an int in the form yyyyMMdd, so any change of date resets the count to 0
			// and shows AltTexture.
			if (LastDay!=Today)
			{
				LastDay=Today;
				RewardCount=0;
				gameObject.renderer.material.mainTexture=AltTexture;
			}
		}
	}
}
