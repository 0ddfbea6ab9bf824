/*
 * Handles a click according to the button's flags. A plain button sets the leaderboard's NextPage
 * flag, and a reset button zeroes the page counter and offset and hides Panel. A refresh button
 * shows Panel and downloads the scores again.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;
using GooglePlayGames;

public class PageForwardButton : MonoBehaviour
{
	public bool IsActive=false;
	public bool IsReset=false;
	public bool IsRefresh=false;
	public GameObject Panel;
	void Start () 
	{

		
	}
	void OnMouseDown()
	{
		if((IsReset==false)&&(IsRefresh==false))
		{  
			Highscores leaderboard=GameObject.Find("Leaderboard").GetComponent<Highscores>();
			leaderboard.NextPage=true;
		}
		// Reset and refresh are tested separately, so a button with both flags does both.
		if(IsReset)
		{
			PageCounter counter=GameObject.Find("podchet").GetComponent<PageCounter>();
			counter.Count=0;
			Highscores leaderboard=GameObject.Find("Leaderboard").GetComponent<Highscores>();
			leaderboard.PageOffset=0;
			Panel.SetActive(false);
		}
		if(IsRefresh)
		{
			Panel.SetActive(true);
			Highscores leaderboard=GameObject.Find("Leaderboard").GetComponent<Highscores>();
			leaderboard.DownloadHighscores();
		}
	}
	void Update () 
	{
		
	}
}
