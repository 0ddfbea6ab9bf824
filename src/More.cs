using UnityEngine;

public class More : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	void OnMouseDown()
	{
		gameObject.SetActive(false);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
