/*
 * Starts practice mode with this button's input mode and opens training selection.
 */
using UnityEngine;

public class ModeButton : MonoBehaviour {

	public InputModes mode;

	// Use this for initialization
	void Start () {
		
		TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
	}
	
	void OnTap()
	{
		Options.Mode = GameModes.Practice;
		Options.InputMode = mode;
		Application.LoadLevel("PracticeSelectTraining");
	}
}
