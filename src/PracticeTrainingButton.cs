using UnityEngine;

public class PracticeTrainingButton : MonoBehaviour {

	// Set in inspector
	public TrainingModes trainingMode;

	// Use this for initialization
	void Start () {
		
		TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
	}
	
	void OnTap()
	{
		// Stored before the type screen, whose button reads it to pick the next scene.
		Options.TrainingMode = trainingMode;

		Application.LoadLevel("PracticeSelectType");
	}
}
