using UnityEngine;
[RequireComponent(typeof(AudioSource))]

public class Menu2 : MonoBehaviour {
	// var for sound when commencer is pushed
	public AudioClip son;
	
	
	public string levelSuivant="Quitter";
	void Start () {
		
	}
	
	void Update ()  
	{
		
		
	}
	void OnMouseUp(){
		// Plays the click clip, then loads the scene named by levelSuivant.
		audio.PlayOneShot(son);		
		Application.LoadLevel(levelSuivant);
		
		
	}
		
}
