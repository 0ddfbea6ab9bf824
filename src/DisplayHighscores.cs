/*
 * Fills each line label with rank, name and score from the downloaded list, and blanks the lines
 * past its end.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayHighscores : MonoBehaviour
{
	public Text[] Lines;

	public void OnHighscoresDownloaded(Highscore[] highscoreList)
	{
		for (int i = 0; i < Lines.Length; i++)
		{
			Lines[i].text = i < highscoreList.Length ? (i + 1) + ". " + highscoreList[i].username + " - " + highscoreList[i].score : "";
		}
	}
}
