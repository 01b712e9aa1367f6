/*
 * Each frame, matches the attached AudioSource to shared flags. It plays when sound is on, loading
 * is hidden and the game isn't paused, pauses while paused, and stops otherwise.
 */
using UnityEngine;

public class SoundPlay_Control : MonoBehaviour {
	private AudioSource music;
	void Start(){
		music=gameObject.GetComponent<AudioSource>();
	}
	void Update(){
		if(loading_Script.SoundOn && !loading_Script.ShowLoadingInterface){
			if(!loading_Script.IsPause){
				// Only calls Play when the source isn't playing, so the track isn't restarted
				// every frame.
				if(!music.isPlaying)
				{
					music.Play();
					
				}
			}else{
				music.Pause();
			}
		}else {
			music.Stop();
		}
	}
	
}
