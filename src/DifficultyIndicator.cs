using UnityEngine;

public class DifficultyIndicator : MonoBehaviour {

	public bool current;

	// Use this for initialization
	void Start () {
	
		int lv = Options.Difficulty;
		if(current)
		{
			InputModes im = Options.InputMode;
			lv = Profile.GetInt("Difficulty" + im, 0);
		}

		// A parent overrides both earlier choices and must carry an ExerciseModeButton.
		Transform t = transform.parent;
		if(t != null)
		{
			InputModes im = t.GetComponent<ExerciseModeButton>().mode;
			lv = Profile.GetInt("Difficulty" + im, 0);
		}

		// Stored difficulty must be 0 to 3 to index the labels.
		string s = Difficulties.Labels[lv];

		GetComponent<TextMesh>().text = s;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
