using UnityEngine;

public class PracticeClefButton : MonoBehaviour {

	// Set in inspector
	public Clefs clef;

	// Use this for initialization
	void Start () {
		
		TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
	}
	
	void OnTap()
	{
		Options.Clef = clef;

		// Clef is the last practice choice, so the staff game starts next.
		Application.LoadLevel("GameStaffComplete");
	}
}
