/*
 * Holds the player's coins, lives, score and best score. Start reads coins, lives and best score
 * from PlayerPrefs. Every frame it raises the best score to the current score, writes all three
 * back, shows the coins on three labels, and shows the score line only while IsShowingScore is
 * set.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerStats : MonoBehaviour {
	public int Multiplier=1;
	public Text CoinLabelMain,CoinLabelSecond,CoinLabelThird,ScoreLabel;
	public int coin;
	public int lives;
	public bool MusicResumed;
	public bool IsShowingScore;
	public string HighLabel;
	public bool IsMuted;
	public int score;
	public int hiscore;
	public string SelectedOption;
	// Use this for initialization
	void Start () {
	coin=(PlayerPrefs.GetInt("Coin"));
	lives=PlayerPrefs.GetInt("Coin1");
	hiscore=PlayerPrefs.GetInt("Coin12");
	}
	
	// Update is called once per frame
	void Update () {
	if(score>hiscore){
			hiscore=score;
	}
	if(IsShowingScore==true){
		ScoreLabel.text="Hi:"+hiscore+" Score:"+score;
	}
	if(IsShowingScore==false){
		ScoreLabel.text=string.Empty;
	}
	PlayerPrefs.SetInt("Coin",coin);
	PlayerPrefs.SetInt("Coin1",lives);
	PlayerPrefs.SetInt("Coin12",hiscore);
	CoinLabelThird.text="H:"+coin;
	CoinLabelSecond.text="H:"+coin;
	CoinLabelMain.text="H:"+coin;		
		
	}
}
