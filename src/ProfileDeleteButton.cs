/*
 * Calls Profile.Delete, then goes to profile switching if any profiles remain, otherwise to the
 * main menu.
 */
using UnityEngine;

public class ProfileDeleteButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
	}
	
	void OnTap()
	{
		Profile.Delete();

		if(Profile.IdsList.Length > 0)
			Application.LoadLevel("SwitchProfile");
		else
			Application.LoadLevel("MainMenu");
	}
}
