/*
 * Cancels deletion by calling Profile.Revert and returns to the profile switching scene.
 */
using UnityEngine;

public class ProfileDeleteCancelButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
	}
	
	void OnTap()
	{
		Profile.Revert();
		Application.LoadLevel("SwitchProfile");
	}
}
