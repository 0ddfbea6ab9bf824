/*
 * Marks itself clicked on a mouse press, and destroys its object in the first Update that finds
 * Frames equal to 5.
 */
using UnityEngine;

public class AdBanner : MonoBehaviour {
	public bool Clicked=false;
	public int Frames;
	void Start () 
	{
		
	}

	void OnMouseDown()
	{
		Clicked=true;
	}

	void Update () 
	{
		if(Frames==5)
		{
			Destroy(gameObject);
		}
	}
}
