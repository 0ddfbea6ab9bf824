/*
 * Keeps an online leaderboard in step with the local best score and shows it four entries per
 * page. Update turns flags raised by the page buttons, by NameInput and by its own rename check
 * into downloads and uploads, which run as coroutines. Each successful download passes through
 * FormatHighscores, which parses the list, fills the four lines for PageOffset, shows the player's
 * rank and decides whether a requested rename is accepted.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

public class Highscores : MonoBehaviour
{
	const string privateCode = "YOUR_DREAMLO_PRIVATE_CODE";
	const string publicCode = "YOUR_DREAMLO_PUBLIC_CODE";
	public string webURL = "http://dreamlo.com/lb/";

	public string SavedName;
	public int LastSubmittedScore;
	public bool IsRenaming;
	public bool PendingUpload;
	public bool NextPage;
	public bool PreviousPage;
	private DisplayHighscores highscoreDisplay;
	public Highscore[] highscoresList;
	/// <summary>
	/// Awake sets this so the static AddNewHighscore can start coroutines on a component, which is
	/// the last Highscores to wake.
	/// </summary>
	static Highscores instance;
	public NameInput NameInput;
	public Text ScoreLabel;
	public Text Line1,Line2,Line3,Line4;
	public int PageOffset;
	public Text StatusText;
	public string PlayerName="player";
	public int Score=1011;
	public int RenameState=1;
	void Awake()
	{
		highscoreDisplay = GetComponent<DisplayHighscores>();	// No need to create a Instance of a Script Because this Script is inthe same gameobject.
		
		instance = this;
		// SavedName, stored under "CL", selects the row shown in ScoreLabel.
		SavedName= PlayerPrefs.GetString("CL");
	}

	void Update()
	{
		if(NextPage)
		{
			PageOffset+=4;
			DownloadHighscores();
			NextPage=false; 
		}

		if(PreviousPage)
		{
			PageOffset-=4;
			DownloadHighscores();
			PreviousPage=false;
		}
		PlayerStats solid=GameObject.Find("Solid").GetComponent<PlayerStats>();
		Score=   solid.hiscore;
		// An upload happens whenever the PlayerStats hiscore rises above the last submitted value.
		if(LastSubmittedScore<	Score)
		{
			DownloadHighscores();
			AddNewHighscore (PlayerName,Score );
			LastSubmittedScore=Score;
		}
		if(NameInput.NameSubmitted==true)
		{
			IsRenaming=true;
			RenameState=1;
			DownloadHighscores();
			NameInput.NameSubmitted=false;
		}
		// FormatHighscores raises PendingUpload when it accepts a rename, so the new name is
		// uploaded one frame later.
		if(PendingUpload)
		{
			AddNewHighscore (PlayerName,Score );
			PendingUpload=false;
		}
	}
	
	public static void AddNewHighscore (string username, int score)
	{
		instance.StartCoroutine(instance.UploadNewHighscore(username, score));
		
	}
	
	IEnumerator UploadNewHighscore (string username, int score)
	{
		WWW www = new WWW(webURL + privateCode + "/add/" + WWW.EscapeURL(username) + "/" + score);
		yield return www;
		
		if (string.IsNullOrEmpty(www.error))
		{
			print("Upload Successful");
			// After a successful upload the board is fetched again so the new entry appears.
			DownloadHighscores();
		}
		else {
			print("Error uploading: " + www.error);
		}
	}
	
	public void DownloadHighscores()
	{
		StartCoroutine("DownloadHighscoresFromDatabase");
	}
	
	IEnumerator DownloadHighscoresFromDatabase()
	{

		WWW www = new WWW(webURL + publicCode + "/pipe/");

		yield return www;
		
		if (string.IsNullOrEmpty(www.error))
		{
			FormatHighscores(www.text);
			highscoreDisplay.OnHighscoresDownloaded(highscoresList);
		}
		else {
			print("Error Downloading: " + www.error);
		}
	}
	void FormatHighscores(string textStream)
	{
		// Each line is expected as name|score. A line without '|' or with a non-numeric score
		// throws, and formatting stops there.
		string[] entries = textStream.Split(new char[] {'\n'}, StringSplitOptions.RemoveEmptyEntries);
		highscoresList = new Highscore[entries.Length];
		IncrementButton pageButton=GameObject.Find("QWE").GetComponent<IncrementButton>();
		// This uses integer division, so 10 entries give a page limit of 10/4+1 = 3.
		pageButton.max=(entries.Length/4)+1;
		for (int i = 0; i < entries.Length; i ++)
		{
			string[] entryInfo = entries[i].Split(new char[] {'|'});
			string username = entryInfo[0];
			int score = int.Parse(entryInfo[1]);
			highscoresList[i] = new Highscore(username, score);
			// Entry i goes into slot i - PageOffset, and a slot whose entry would fall past the
			// end keeps "empty". With PageOffset 4 and 6 entries, Line1 and Line2 show entries 5
			// and 6, while Line3 and Line4 read "empty".
			if(i==0+PageOffset)
			{
				Line1.text=((i+1)+". "+username+":"+score);
			}
			else
				if(i<0+PageOffset&&i!=0)
			{
				Line1.text="empty";
			}
			if(i==1+PageOffset)
			{
				Line2.text=((i+1)+". "+username+":"+score);
			}
			else
				if(i<1+PageOffset)
			{
				Line2.text="empty";
			}
			if(i==2+PageOffset)
			{
				Line3.text=((i+1)+". "+username+":"+score);
			}
			else
				if(i<2+PageOffset)
			{
				Line3.text="empty";
			}
			if(i==3+PageOffset)
			{
				Line4.text=((i+1)+". "+username+":"+score);
			}
			else
				if(i<3+PageOffset)
			{
				Line4.text="empty";
			}
		
			if(i<=entries.Length)
			{
				// The player's own row shows the rank from the list but the local Score, not the
				// value stored on the server.
				if(SavedName==username)
				{

					ScoreLabel.text=((i+1)+". "+SavedName+" "+Score);

				}
			}
			// A rename is refused if the name is longer than 8 characters or matches a listed
			// name. Refusal sets RenameState to 0, so no later entry can accept it.
			if(IsRenaming==true)
			{
				if(PlayerName.Length>8)
						{
					StatusText.text="*Change name";
					RenameState=0;
							IsRenaming=false;
						}
				if(PlayerName!=username)
				{
					// Acceptance waits for the last entry, so every name has been compared first.
					// With an empty list the loop never runs and IsRenaming stays set.
					if((RenameState==1)&&(i==(entries.Length-1)))
					{
						PendingUpload=true;
						print(PlayerName.Length);
						SavedName = PlayerName;
						PlayerPrefs.SetString("CL",SavedName);
						// Matching LastSubmittedScore to Score keeps Update's score check from
						// sending a second upload.
						LastSubmittedScore=Score;
						IsRenaming=false;
						pageButton.Mode=1;
					}
				}
				else
					if(PlayerName==username)
				{
					StatusText.text="*Change name";
					RenameState=0;
					IsRenaming=false;
				}
			}
		print(highscoresList[i].username+": "+highscoresList[i].score);
		}

	}
}
/// <summary>
/// Holds one leaderboard row, built from a parsed name|score line.
/// </summary>
public struct Highscore 
{
	public string username;
	public int score;
	
	public Highscore(string _username, int _score)
	{
		username = _username;
		score = _score;
	}

}
