/*
 * Saves the chosen difficulty for the current input mode, resets that mode's LastLevel to zero,
 * and opens exercise selection.
 */
using UnityEngine;

public class ChangeDifficultyConfirmButton : MonoBehaviour {

	void Start () {
		
		TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
	}
	
	void OnTap()
	{
		Profile.SetInt("Difficulty" + Options.InputMode, Options.Difficulty);
		Profile.SetInt("LastLevel" + Options.InputMode, 0);
		Application.LoadLevel("SelectExercise");
	}
}
