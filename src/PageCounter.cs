using UnityEngine;

public class PageCounter : MonoBehaviour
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
