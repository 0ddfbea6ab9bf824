using UnityEngine;

public class Diamond : MonoBehaviour {
	public bool death;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(death)
		{
			Destroy(gameObject);
		}
	}
}
