/*
 * Stores the chosen difficulty, then goes straight to exercise selection if the profile already
 * holds it for the current input mode, otherwise to a confirmation scene.
 */
using UnityEngine;

public class DifficultyButton : MonoBehaviour {

	// Set in inspector
	public int difficulty;

	// Use this for initialization
	void Start () {
		
		TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
	}
	
	void OnTap()
	{
		Options.Difficulty = difficulty;

		if(Profile.GetInt("Difficulty" + Options.InputMode) == Options.Difficulty)
		{
			Application.LoadLevel("SelectExercise");
		}
		else
		{
			Application.LoadLevel("ChangeDifficultyConfirm");
		}
	}
}
