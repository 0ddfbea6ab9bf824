/*
 * Clicking sets the leaderboard's PreviousPage flag, unless this button is flagged for reset or
 * refresh.
 */
using UnityEngine;

public class PageBackButton : MonoBehaviour
{
	public bool IsActive=false;
	public bool IsReset=false;
	public bool IsRefresh=false;
	void Start () {
		
	}
	void OnMouseDown()
	{
		if((IsReset==false)&&(IsRefresh==false))
		{  
			Highscores leaderboard=GameObject.Find("Leaderboard").GetComponent<Highscores>();
			leaderboard.PreviousPage=true;

		}


	}
	void Update () {
		
	}
}
