/*
 * Advances the page counter held by the PageCounter on "podchet", up to max, which
 * FormatHighscores sets. Once paging starts, Update moves and resizes this button and passes max
 * on to the back button. On the last page it hides itself.
 */
using UnityEngine;

public class IncrementButton : MonoBehaviour 
{
	public int Count;
	public int max;
	public GameObject ShowPanel;
	public GameObject HidePanel,Panel2,Panel3,Panel4;
	public bool IsEnabled=false;
	public int Mode;
	public int State;

	void Start () 
	{
		// Mode is restored from key "A" and written back each frame while State is 2. Highscores
		// sets Mode to 1 after an accepted rename.
		Mode=PlayerPrefs.GetInt("A");
	}

	void OnMouseDown()
	{
		PageCounter counter=GameObject.Find("podchet").GetComponent<PageCounter>();
		if(counter.Count<max)
		{
			counter.Count++;
		}
	}

	void Update () 
	{
		if (State==2)
		{
			if(Mode==1)
			{
				
				HidePanel.SetActive(false);
				Panel2.SetActive(true);
				Panel3.SetActive(false);
				Panel4.SetActive(false);
			}
			
			PlayerPrefs.SetInt("A",Mode);
		}
		
		PageCounter counter=GameObject.Find("podchet").GetComponent<PageCounter>();
		if(counter.Count>0)
		{
			ShowPanel.SetActive(true);
			DecrementButton backButton=GameObject.Find("QWE1").GetComponent<DecrementButton>();
			backButton.max=max;
			gameObject.transform.localScale=new Vector3(0.2211699f,0.4630684f,0.5265566f);
			gameObject.transform.position=new Vector3(1.193596f,14.93f,-10.85501f);
		}
		if(counter.Count==max)
		{
			gameObject.SetActive(false);
			ShowPanel.transform.localScale=new Vector3(0.4203206f,0.4630684f,0.5265566f);
			ShowPanel.transform.position=new Vector3(-0.07f,14.93f,-10.86f);
		}
	}
}
