/*
 * Moves a gate back when it is clicked and spends one of the shared lives held by the PlayerStats
 * on "Solid". Update copies those lives into the label and HasLives. It then eases the gate, Pivot
 * and Slider toward the retreat position while IsRetreating is set, and toward the forward
 * position while IsMoving is set.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;
using GooglePlayGames;
using UnityEngine.UI;

public class GateState : MonoBehaviour {
	public bool IsMoving;
	public Text LivesLabel;
	public bool IsRetreating=false;
	public bool BallSpawned=false;
	public bool HasLives;
	public GameObject Pivot;
	public GameObject Slider;

	public int lives;
	// Use this for initialization
	void Start () 
	{
	}
	void OnMouseDown()
	{

		PlayerStats solid=GameObject.Find("Solid").GetComponent<PlayerStats>();
		// A click counts only while a life remains and the gate sits near the front. The z test
		// from -8.35 upward is slightly looser than the -8.3 stop used in Update.
		if(lives>=1)
		{
			if (gameObject.transform.position.z>=-8.35f)
			{
				IsMoving=false;
				solid.lives=solid.lives-1;
				IsRetreating=true;
				BallSpawned=false;
			}
			lives=solid.lives;
		}

	}
	

	// Update is called once per frame

	void Update () {
		LivesLabel.text=lives.ToString();
		PlayerStats solid=GameObject.Find("Solid").GetComponent<PlayerStats>();
		lives=solid.lives;
		if(lives>=1)
		{
			HasLives=true;
		}
		else
		{
			HasLives=false;
		}

		// Each flag is cleared at a threshold short of its Lerp target (-8.3 against -8.2, and
		// -21.0 against -21.2), because the easing only approaches the target.
		if (gameObject.transform.position.z>=-8.3f)
		{
			IsMoving=false;
		}
		if(gameObject.transform.position.z<=-21.0f)
		{
			IsRetreating=false;
		}
		if(IsRetreating==true)
		{
			// Lerp with t = deltaTime*3 closes a fixed share of the remaining gap each frame. At
			// 60 fps t is 0.05, so starting at -8.2 the gate covers 5% of the 13-unit gap, about
			// 0.65, on the first frame.
			gameObject.transform.position=new Vector3(transform.position.x,transform.position.y,
			                                          Mathf.Lerp(transform.position.z,-21.2f,Time.deltaTime*3f)); 
			Pivot.transform.position=new Vector3(Pivot.transform.position.x,Pivot.transform.position.y,
			                                  Mathf.Lerp(Pivot.transform.position.z,-21.2f,Time.deltaTime*3f)); 
			Slider.transform.position=new Vector3(Mathf.Lerp(Slider.transform.position.x,11.4f,Time.deltaTime*3f),Slider.transform.position.y,
			                                   Slider.transform.position.z); 
		}
		// If both flags are set in one frame, this forward step runs second and overwrites the
		// retreat step.
		if(IsMoving==true)
		{
			gameObject.transform.position=new Vector3(transform.position.x,transform.position.y,
			                                          Mathf.Lerp(transform.position.z,-8.2f,Time.deltaTime*3f)); 
			Pivot.transform.position=new Vector3(Pivot.transform.position.x,Pivot.transform.position.y,
			                                  Mathf.Lerp(Pivot.transform.position.z,-8.2f,Time.deltaTime*3f)); 
			Slider.transform.position=new Vector3(Mathf.Lerp(Slider.transform.position.x,0f,Time.deltaTime*3f),Slider.transform.position.y,
			                                   Slider.transform.position.z); 
		}

		
	}
}
