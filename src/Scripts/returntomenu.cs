/*
 * While the mouse is over it, the GUIText turns green at size 30; when the mouse leaves, it goes
 * back to white at size 25.
 */
using UnityEngine;

public class returntomenu : MonoBehaviour {

	private Color couleurEntrer = Color.green;
	private Color couleurSortie = Color.white;
	private int tailleEntrer = 30;
	private int tailleSortie = 25;
	void Start () {
		
	}
	
	
	void Update () {
		
	}
	void OnMouseEnter ()
	{
		guiText.material.color = couleurEntrer;
		guiText.fontSize = tailleEntrer;
		
		
	}
	
	void OnMouseExit ()
	{
		guiText.material.color = couleurSortie;
		guiText.fontSize = tailleSortie;
		
	}

	
}
