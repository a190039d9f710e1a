/*
 * Quits the application on the frame Escape is pressed.
 */
using UnityEngine;

public class Orientation : MonoBehaviour {
	
	void Awake(){
		
	}
	
	void Update() {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.Quit();
		}
	}
}
