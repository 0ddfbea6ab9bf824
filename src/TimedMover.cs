using UnityEngine;

public class TimedMover : MonoBehaviour 
{

	public float timer=500;
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
		timer--;
		if(timer>=0)
		{
			gameObject.transform.Translate(new Vector3(0.1f,0,0));
		}

	}
}
