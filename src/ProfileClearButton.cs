/*
 * Calls Profile.Clear, then returns to the main menu.
 */
using UnityEngine;

public class ProfileClearButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));

	}

	void OnTap()
	{
		Profile.Clear();

		Application.LoadLevel("MainMenu");
	}
}
