using UnityEngine;

public class SoundToggle : MonoBehaviour {
	public Texture SoundOnTexture;
	public Texture SoundOffTexture;
	public AudioClip HitSound;
	// Use this for initialization
	void Start () {
	music player=GameObject.Find("Solid").GetComponent<music>();
		audio.Play();
		player.IsMusicOn=false;		
	}
	void OnMouseDown(){
		music player=GameObject.Find("Solid").GetComponent<music>();
		if(player.IsMusicOn==true){
			audio.Play();
			this.gameObject.renderer.material.mainTexture=SoundOnTexture;
			player.IsMusicOn=false;
			player.MusicResumed=true;
		}else{
				player.IsMusicOn=true;
			audio.Stop();
			this.gameObject.renderer.material.mainTexture=SoundOffTexture;
		}
	}
	// Update is called once per frame
	void Update () {
		
	}
}
