/*
 * Back button for the page count kept on the object named podchet. A press lowers that count,
 * never below zero. Each frame, while the count is below max, it activates Panel, copies its own
 * Count to the forward button QWE and takes a fixed scale and position. At zero it deactivates
 * itself and gives Panel a fixed scale and position.
 */
using UnityEngine;

public class DecrementButton : MonoBehaviour
{
	public int Count;
	public int max;
	public GameObject Panel;
	public bool IsEnabled=false;
	void Start () 
	{
		
	}
	void OnMouseDown()
	{
		PageCounter counter=GameObject.Find("podchet").GetComponent<PageCounter>();
		if(counter.Count>0)
		{
			counter.Count--;
		}
	}
	void Update ()
	{
		PageCounter counter=GameObject.Find("podchet").GetComponent<PageCounter>();
		if(counter.Count<max)
		{
			Panel.SetActive(true);
			IncrementButton forwardButton=GameObject.Find("QWE").GetComponent<IncrementButton>();
			forwardButton.Count=Count;
			gameObject.transform.localScale=new Vector3(0.2211699f,0.4630684f,0.5265566f);
			gameObject.transform.position=new Vector3(-1.6f,14.93f,-10.85501f);
		}
		if(counter.Count==0)
		{
			gameObject.SetActive(false);
			Panel.transform.localScale=new Vector3(0.4203206f,0.4630684f,0.5265566f);
			Panel.transform.position=new Vector3(-0.07f,14.93f,-10.86f);
		}
	}
}
