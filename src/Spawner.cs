using UnityEngine;

public class Spawner : MonoBehaviour {
	public GameObject DiamondObject;
	public Vector3 target1;
	public Vector3 target2;

	public bool yes=true;
	void Start () {
		
	}

	void Update () 
	{


		target1.z=Random.Range(-0.4f,-9.5f);
		target1.x=Random.Range(-4,4.3f);
		target1.y=0.5712891f;

		target2.z=2.400254f;

		target2.x=Random.Range(0,1.5f);
		target2.y=0.3359137f;

		DiamondObject=GameObject.Find("diamond(Clone)");
		if(DiamondObject==null)
		{
			GameObject newShotObj =
				(GameObject) GameObject.Instantiate(Resources.Load("diamond"),target1,transform.rotation);
		}
		if(yes)
		{
			GateState gate=GameObject.Find("Plane4").GetComponent<GateState>();
			if (gate.BallSpawned==false)
			{
				GameObject newShotObj =
					(GameObject) GameObject.Instantiate(Resources.Load("ball1"),target2,transform.rotation);
				yes=false;
				gate.BallSpawned=true;
			}
		}
	}
}
