/*
 * Recolours TargetObject at random on a mouse press: each frame draws 0 to 9, and a press in that
 * frame sets the colour tied to the number drawn.
 */
using UnityEngine;

public class RandomColor : MonoBehaviour {
	public GameObject TargetObject;
	public Texture TargetTexture;
	public int RandomValue;
	public int Phase=3;

	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		// Range(0,10) gives 0 to 9. A 1 has no branch, so one press in ten keeps the colour; 3 and
		// 7 give the same colour, since grey returns gray.
		RandomValue=Random.Range(0,10);
		if(Input.GetMouseButtonDown(0))
		{
			if(RandomValue==0)
			{
				TargetObject.renderer.material.color=Color.red;
			}
			if(RandomValue==2)
			{
				TargetObject.renderer.material.color=Color.green;
			}
			if(RandomValue==3)
			{
				TargetObject.renderer.material.color=Color.grey;
			}
			if(RandomValue==4)
			{
				TargetObject.renderer.material.color=Color.yellow;
			}
			if(RandomValue==5)
			{
				TargetObject.renderer.material.color=Color.blue;
			}
			if(RandomValue==6)
			{
				TargetObject.renderer.material.color=Color.black;
			}
			if(RandomValue==7)
			{
				TargetObject.renderer.material.color=Color.gray;
			}
			if(RandomValue==8)
			{
				TargetObject.renderer.material.color=Color.magenta;
			}
			if(RandomValue==9)
			{
				TargetObject.renderer.material.color=Color.cyan;
			}
		}
	}
}
