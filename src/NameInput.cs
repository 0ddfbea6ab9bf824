/*
 * Clicking copies the input text into the leaderboard's PlayerName and raises NameSubmitted, which
 * Highscores reads and then clears.
 */
using UnityEngine;
using UnityEngine.UI;
public class NameInput : MonoBehaviour
{
	public InputField InputField;
	public string EnteredName;
	public bool NameSubmitted;
	void Start () 
	{
	}
	void OnMouseDown()
	{
		EnteredName=InputField.text;
		Highscores leaderboard = GameObject.Find("Leaderboard").GetComponent<Highscores>();
		leaderboard.PlayerName=EnteredName;
		NameSubmitted=true;
	}
	void Update () 
	{
	}
}
