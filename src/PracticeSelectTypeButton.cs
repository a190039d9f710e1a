/*
 * Stores the chosen exercise type, then opens clef selection, or the hearing game directly when
 * the training mode is Hearing.
 */
using UnityEngine;

public class PracticeSelectTypeButton : MonoBehaviour {

	// Set in inspector
	public Types type;

	// Use this for initialization
	void Start () {
		
		TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
	}
	
	void OnTap()
	{
		Options.Type = type;

		string scene = "PracticeSelectClef";

		if(Options.TrainingMode == TrainingModes.Hearing) scene = "GameHearing";

		Application.LoadLevel(scene);
	}
}
