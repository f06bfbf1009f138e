/*
 * Public controls to play, stop, pause or toggle mute on the AudioSource attached to this object.
 */
using UnityEngine;

public class SoundControl : MonoBehaviour {
	public AudioClip ambient;
	
	public void Play(){
		
		audio.Play();
		
	}
	public void Stop(){
		
		audio.Stop();
		
	}
	
	public void Pause(){
		
		audio.Pause();
	}
	
	public void togglemute(){
		if (audio.mute){
			
			audio.mute = false;
		}else
			
		{
			audio.mute = true;
		}
	}
	
	
	
}
