/*
 * Each frame, follows the player from behind and above while it lives, and once it is dead looks
 * straight down on it from overhead.
 */
using UnityEngine;

public class Move_Camera : MonoBehaviour {
	
	void Start () {
	
	}
	
	void Update () {
		GameObject ouvrier = GameObject.Find ("Controller_Player");
	
		// vue subjective
		if(ouvrier.GetComponent<Move_Ouvrier>().isAlive())
		{
			// Sits 2.5 units up and 1.25 units back along the player's facing, then Rotate tilts
			// the view 20 degrees downward.
			this.transform.localPosition = ouvrier.transform.localPosition + 2.5f*Vector3.up - 1.25f*ouvrier.transform.forward;
			this.transform.localRotation = ouvrier.transform.localRotation;
			this.transform.Rotate(20, 0, 0);
		} 
		// vue robot
		else
		{
			this.transform.localPosition = ouvrier.transform.localPosition + 1.5f*Vector3.up + 1f*ouvrier.transform.up;
			this.transform.rotation = Quaternion.Euler(90, 0, 0);
		}
	}
}
