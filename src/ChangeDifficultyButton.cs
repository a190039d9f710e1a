/*
 * On tap, copies the input mode from the parent object's ExerciseModeButton into Options, then
 * loads the difficulty selection scene.
 */
using UnityEngine;

public class ChangeDifficultyButton : MonoBehaviour {

	// Set in inspector
	public int difficulty;

	// Use this for initialization
	void Start () {
		
		TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
	}

	void OnTap()
	{
		InputModes mode = transform.parent.GetComponent<ExerciseModeButton>().mode;
		Options.InputMode = mode;

		Application.LoadLevel("SelectDifficulty");
	}
}
