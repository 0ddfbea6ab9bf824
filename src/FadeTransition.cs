/*
 * Fades this object's material alpha down using StartColor, then back up using EndColor. Once it
 * is fully opaque, it shows FadeLabel and loads scene index 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeTransition : MonoBehaviour {
	public bool IsFadingOut;
	public Color StartColor;
	public Color EndColor;
	public Color FinalColor;
	public Texture FadeTexture;
	public GameObject FadeObject;
	public Text FadeLabel;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(IsFadingOut==true){
			this.gameObject.renderer.material.color=StartColor;	
			if(StartColor.a>0){
				// Each step is per frame rather than per second, so an alpha of 1 reaches 0 after
				// about 100 frames.
				StartColor.a-=0.01f;
			}	
				if(StartColor.a<=0){
				IsFadingOut=false;
			}
			

		}
		
		if(IsFadingOut==false){
			this.gameObject.renderer.material.color=EndColor;
			if(EndColor.a<1){
				EndColor.a+=0.01f;
			}
			if(EndColor.a>=1){
				FinalColor.a=EndColor.a;
				FadeLabel.color=FinalColor;
					Application.LoadLevel(1);
			}
		}
	}
}
