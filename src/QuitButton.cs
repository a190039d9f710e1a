/*
 * Leaves the current game for the exercise selection scene when tapped.
 */
using UnityEngine;

public class QuitButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
	}
	
	void OnTap()
	{
		Application.LoadLevel("SelectExercise");
	}
}
