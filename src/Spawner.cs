/*
 * Each frame it picks fresh random spots and instantiates a diamond from Resources when no active
 * "diamond(Clone)" is found. While SpawnBall is set and the gate's BallSpawned is false, it
 * instantiates one ball and flips both flags, so only one ball is made.
 */
using UnityEngine;

public class Spawner : MonoBehaviour {
	public GameObject DiamondObject;
	public Vector3 DiamondPosition;
	public Vector3 BallPosition;

	public bool SpawnBall=true;
	void Start () {
		
	}

	void Update () 
	{


		DiamondPosition.z=Random.Range(-0.4f,-9.5f);
		DiamondPosition.x=Random.Range(-4,4.3f);
		DiamondPosition.y=0.5712891f;

		BallPosition.z=2.400254f;

		BallPosition.x=Random.Range(0,1.5f);
		BallPosition.y=0.3359137f;

		DiamondObject=GameObject.Find("diamond(Clone)");
		if(DiamondObject==null)
		{
			GameObject.Instantiate(Resources.Load("diamond"),DiamondPosition,transform.rotation);
		}
		if(SpawnBall)
		{
			GateState gate=GameObject.Find("Plane4").GetComponent<GateState>();
			if (gate.BallSpawned==false)
			{
				GameObject.Instantiate(Resources.Load("ball1"),BallPosition,transform.rotation);
				SpawnBall=false;
				gate.BallSpawned=true;
			}
		}
	}
}
