/*
 * Shows a difficulty label taken from Options or, for the current or parent mode, from the
 * profile.
 */
using UnityEngine;

public class DifficultyIndicator : MonoBehaviour {

	public bool current;

	// Use this for initialization
	void Start () {
	
		int difficulty = Options.Difficulty;
		if(current)
		{
			difficulty = Profile.GetInt("Difficulty" + Options.InputMode, 0);
		}

		Transform t = transform.parent;
		// A parent overrides both earlier choices and is expected to carry an ExerciseModeButton.
		if(t != null)
		{
			difficulty = Profile.GetInt("Difficulty" + t.GetComponent<ExerciseModeButton>().mode, 0);
		}

		GetComponent<TextMesh>().text = Difficulties.Labels[difficulty];
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
