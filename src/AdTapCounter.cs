/*
 * Counts taps in PlayerPrefs and plays an ad through AdManager on every fourth tap, then wraps the
 * count to zero.
 */
using UnityEngine;

public class AdTapCounter : MonoBehaviour
{
	public int TapCount,LastTapCount;
	void Start () 
	{
	}

	void OnMouseDown()
	{
		AdManager adManager=GameObject.Find("MSQ12321").GetComponent<AdManager>();
		if(TapCount==3)
		{
			
			adManager.PlayAd();
		}
		TapCount++;
		if(TapCount>=4)
		{
			TapCount=0;
		}
		PlayerPrefs.SetInt("XXX",TapCount);
	}

	void Update ()
	{
		TapCount=PlayerPrefs.GetInt("XXX");
	}
}
