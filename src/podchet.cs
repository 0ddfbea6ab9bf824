using UnityEngine;

public class podchet : MonoBehaviour
{
	public int Count;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
