/*
 * On tap, makes this button's input mode current, loads that mode's saved difficulty, and opens
 * exercise selection.
 */
using UnityEngine;

public class ExerciseModeButton : MonoBehaviour {

	public InputModes mode;

	// Use this for initialization
	void Start () {
		
		TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
	}
	
	void OnTap()
	{
		Options.InputMode = mode;
		Options.Difficulty = Profile.GetInt("Difficulty" + mode);
		Application.LoadLevel("SelectExercise");
	}
}
