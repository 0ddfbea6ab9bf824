/*
 * Slides Slider toward a fixed x after a click, and in Mode 1 also moves Lifter toward a fixed z.
 * Nothing moves while the TapTarget on the object named qwer1 is animating. OnMouseDown turns the
 * tap sound on TapTargetObject back on and starts the move only if that target is idle. Update
 * eases the objects each frame until Slider crosses its stop threshold.
 */
using UnityEngine;

public class MoveController : MonoBehaviour {

	// Use this for initialization
	public GameObject Lifter;
	public GameObject Slider;
	public GameObject TapTargetObject;
	public bool IsMoving;
	void Start () {
		
	}
	void OnMouseDown(){
		TapTarget target=TapTargetObject.GetComponent<TapTarget>();
		target.SoundEnabled=true;
		if(target.IsAnimating==false){
			IsMoving=true;		
		}
	}
	public int Mode;
	// Update is called once per frame
	void Update () {
		TapTarget target=TapTargetObject.GetComponent<TapTarget>();
		TapTarget sceneTarget=GameObject.Find("qwer1").GetComponent<TapTarget>();
		if(sceneTarget.IsAnimating==false){
			if(Mode==0 && IsMoving==true){
				GateState gate=GameObject.Find("Plane4").GetComponent<GateState>();
				gate.BallSpawned=false;
				// Lerp with deltaTime*3 covers a share of the remaining gap each frame, so x
				// approaches -11.9 but never lands on it. That is why the stop test uses -11.85.
				float sliderX=Mathf.Lerp(Slider.transform.position.x,-11.9f,Time.deltaTime*3);
				Slider.transform.position=new Vector3(sliderX,Slider.transform.position.y,Slider.transform.position.z);
				PlayerStats player=GameObject.Find("Solid").GetComponent<PlayerStats>();
				player.IsShowingScore=true;
			 if(Slider.transform.position.x<=-11.85f){

					IsMoving=false;
			    }
			}
			// Unlike Mode 0, this mode also waits for TapTargetObject itself to be idle.
			if(Mode==1 && target.IsAnimating==false && IsMoving==true){
				float lifterZ=Mathf.Lerp(Lifter.transform.position.z,-3.5f,Time.deltaTime*3);
				Lifter.transform.position=new Vector3(Lifter.transform.position.x,Lifter.transform.position.y,lifterZ);		
				float sliderX=Mathf.Lerp(Slider.transform.position.x,-11.9f,Time.deltaTime*3);
				Slider.transform.position=new Vector3(sliderX,Slider.transform.position.y,Slider.transform.position.z);										
			    if(Slider.transform.position.x<=-11.85f){
					IsMoving=false;
			    }			
			}
	
		}

	}
}
