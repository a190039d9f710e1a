/*
 * Sends the player to profile switching when any profile exists, otherwise to profile creation.
 */
using UnityEngine;

public class NewCarrerButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
	}
	
	void OnTap()
	{
		if(Profile.IdsList.Length > 0)
		{
			Application.LoadLevel("SwitchProfile");
		}
		else
		{
			Application.LoadLevel("CreateProfile");
		}
	}
}
