/*
 * Mute toggle for this object's audio. Start plays it and records the unmuted state in
 * PlayerStats. Each click flips IsMuted, stops or replays the audio, and swaps the button texture.
 */
using UnityEngine;

public class SoundToggle : MonoBehaviour {
	public Texture SoundOnTexture;
	public Texture SoundOffTexture;
	public AudioClip HitSound;
	// Use this for initialization
	void Start () {
	PlayerStats player=GameObject.Find("Solid").GetComponent<PlayerStats>();
		audio.Play();
		player.IsMuted=false;		
	}
	void OnMouseDown(){
		PlayerStats player=GameObject.Find("Solid").GetComponent<PlayerStats>();
		if(player.IsMuted==true){
			audio.Play();
			this.gameObject.renderer.material.mainTexture=SoundOnTexture;
			player.IsMuted=false;
			// This is set only when unmuting; muting leaves it unchanged.
			player.MusicResumed=true;
		}else{
				player.IsMuted=true;
			audio.Stop();
			this.gameObject.renderer.material.mainTexture=SoundOffTexture;
		}
	}
	// Update is called once per frame
	void Update () {
		
	}
}
