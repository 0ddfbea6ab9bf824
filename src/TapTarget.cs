/*
 * Click target that starts a scene animation. When neither the Plane4 gate nor the chik
 * MoveController is moving, a click resets and hides the player's score and sets IsAnimating.
 * Update then eases two shelves and two panels toward fixed positions. Once ShelfB crosses its
 * threshold, Update clears IsAnimating and the mover's IsMoving. Any left click plays HitSound
 * while SoundEnabled is true.
 */
using UnityEngine;

public class TapTarget : MonoBehaviour {
	public bool IsAnimating;
	public bool SoundEnabled=true;
	public GameObject NearPanel;
	public GameObject FarPanel;
	public GameObject ShelfA;
	public GameObject ShelfB;
	public GameObject ExtraPanel;
	public GateState Gate;
	public int Counter;	
	public bool ShowExtraPanel;
	public AudioClip HitSound;
	// Use this for initialization
	void Start () {
	
	}
	void OnMouseDown(){
		if(ShowExtraPanel){
			ExtraPanel.SetActive(true);
		}
		MoveController mover=GameObject.Find("chik").GetComponent<MoveController>();
		GateState gate=GameObject.Find("Plane4").GetComponent<GateState>();
		if(gate.IsMoving == false && mover.IsMoving ==false){
			// The click sound stays off until MoveController's OnMouseDown turns it back on.
			SoundEnabled=false;
			PlayerStats player=GameObject.Find("Solid").GetComponent<PlayerStats>();
			player.score=0;
			player.IsShowingScore=false;
			if(mover.IsMoving ==false){
				// This acts on the Gate field, not the Plane4 lookup above, and only when this
				// object's z is -8.25 or greater.
				if(this.transform.position.z>=-8.25f){
					Gate.IsMoving=false;
				}
			}		
			IsAnimating=true;
		}	
	}
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)&& SoundEnabled){
			audio.PlayOneShot(HitSound);
		}
		MoveController mover=GameObject.Find("chik").GetComponent<MoveController>();
		if(IsAnimating==true){
			float shelfAX=Mathf.Lerp(ShelfA.transform.position.x,4.2f,Time.deltaTime*3);
			ShelfA.transform.position=new Vector3(shelfAX,ShelfA.transform.position.y,ShelfA.transform.position.z);
			float shelfBZ=Mathf.Lerp(ShelfB.transform.position.z,-22.6f,Time.deltaTime*2.5f);
			ShelfB.transform.position=new Vector3(ShelfB.transform.position.x,ShelfB.transform.position.y,shelfBZ);
			float nearPanelZ=Mathf.Lerp(NearPanel.transform.position.z,-21.2f,Time.deltaTime*3);
			NearPanel.transform.position=new Vector3(NearPanel.transform.position.x,NearPanel.transform.position.y,nearPanelZ);
			float farPanelX=Mathf.Lerp(FarPanel.transform.position.x,11.4f,Time.deltaTime*3);
			FarPanel.transform.position=new Vector3(farPanelX,FarPanel.transform.position.y,FarPanel.transform.position.z);
			// ShelfB eases toward -22.6 but never quite reaches it, so the end test uses -22.
			if(ShelfB.transform.position.z<=-22){
				IsAnimating=false;
				mover.IsMoving=false;
			}
		}
	}
}
