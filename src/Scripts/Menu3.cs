using UnityEngine;
[RequireComponent(typeof(AudioSource))]

public class Menu3 : MonoBehaviour {
	// var for sound when quit is pushed
	public AudioClip AudioSource;
	public string levelSuivant="Quitter";
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseUp(){
		audio.PlayOneShot(AudioSource);
		// Application.Quit is ignored in the editor, where only the log line shows the click.
		Application.Quit();
		
		Debug.Log ("frime");
	}
	
}
