using UnityEngine;

public class test3 : MonoBehaviour {
	// Use this for initialization
	void Start () {
		

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
