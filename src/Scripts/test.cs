/*
 * Each mouse click on this object flips mute on its AudioSource.
 */
using UnityEngine;

public class test : MonoBehaviour {
	// var
	private static bool son ;
	
	
	public void  OnMouseUp(){
		
		if (audio.mute == true)	
			audio.mute = false;
		else
			audio.mute = true;
		
		
	}
}
