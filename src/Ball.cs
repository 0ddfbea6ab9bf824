/*
 * Drives one ball. Each frame it shows, on the "maps" object, the texture named by its multiplier
 * and the selected skin. A trigger with a Respawn-tagged diamond adds a coin and a point, steps
 * the multiplier and marks the diamond dead. A trigger with the GameController-tagged drain tells
 * the gate and the spawner to make a new ball, then destroys this one.
 */
using UnityEngine;

public class Ball : MonoBehaviour {
	
	public int Lane;
	public int Multiplier;
	public int lives;
	public GameObject MapObject;
	public Texture MapTexture;
	public string TextureName;
	public string Suffix;
	// Use this for initialization
	void Start () {
		// Integer Range excludes its max, so a ball starts at 1 to 9.
		Multiplier=Random.Range(1,10);
	}
	
	void OnTriggerEnter(Collider col)
	{
		if (col.tag=="Respawn")
		{
			PlayerStats solid=GameObject.Find("Solid").GetComponent<PlayerStats>();
			solid.coin=solid.coin+1;
			solid.score=solid.score+1;
			// Together with the next branch this steps 1..9 up by one and wraps 10 round to 1 (10,
			// then 0, then 1).
			if(Multiplier==10)
			{
				Multiplier=0;
			}
			if(Multiplier<10)
			{
				Multiplier=Multiplier+1;
			}
			Diamond diamond=col.GetComponent<Diamond>();
			diamond.death=true;
		}


		if (col.tag =="GameController")
		{
			GateState gate=GameObject.Find("Plane4").GetComponent<GateState>();
			gate.IsMoving=true;
			gate.BallSpawned=true;

			Spawner creator=GameObject.Find("Creater").GetComponent<Spawner>();
			creator.SpawnBall=true;

			Destroy (gameObject);
		}
	}
	void Update()
	{
		PlayerStats solid=GameObject.Find("Solid").GetComponent<PlayerStats>();
		Suffix=solid.SelectedOption;
		TextureName=Multiplier.ToString()+Suffix;
		MapObject=GameObject.Find("maps");
		MapTexture=(Texture)Resources.Load(TextureName);
		MapObject.renderer.material.mainTexture=MapTexture;
	}
}
