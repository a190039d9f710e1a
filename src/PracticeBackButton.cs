/*
 * Steps back one screen in the practice menus, chosen by the current scene name: clef to type,
 * type to training, training to mode; in any other scene a tap does nothing.
 */
using UnityEngine;

public class PracticeBackButton : MonoBehaviour {

	// Set in Inspector
	public bool comp;
	
	// Use this for initialization
	void Start () {
		
		TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
	}
	
	void OnTap()
	{
		switch(Application.loadedLevelName)
		{
		case "PracticeSelectType":
			Application.LoadLevel ("PracticeSelectTraining");
			break;
		case "PracticeSelectTraining":
			Application.LoadLevel("PracticeSelectMode");
			break;
		case "PracticeSelectClef":
			Application.LoadLevel ("PracticeSelectType");
			break;
		}
	}
}
