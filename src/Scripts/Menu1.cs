using UnityEngine;

public class Menu1 : MonoBehaviour {
	
	//var for the change color when touch and the leve of size
	private Color couleurEntrer = Color.green;
	private Color couleurSortie = Color.white;
	private int tailleEntrer = 60;
	private int tailleSortie = 50;
	
	
	void Start () {
		
	}
	
	
	void Update () {
	}
	/// <summary>
	/// Hovering turns the label green at size 60; leaving restores white at size 50.
	/// </summary>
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
