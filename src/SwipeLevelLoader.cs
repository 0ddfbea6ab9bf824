using UnityEngine;

public class SwipeLevelLoader : MonoBehaviour {
	public float DragDistance=100;
	// Use this for initialization
	void Start () {
		
	}
	void OnMouseDrag(){
		DragDistance-=0.1f;
		
	}
	void OnMouseUp(){
		DragDistance=100;		
	}
	// Update is called once per frame
	void Update () {
		if(DragDistance<=-50){
			Application.LoadLevel(2);
		}
	}
}
