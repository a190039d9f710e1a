/*
 * Yes or No button on the exit alert: both hide the alert, and Yes also quits the application.
 */
using UnityEngine;

public class ExitButtonConfirmation : MonoBehaviour {
	
	public enum ButtonType
	{
		Yes,
		No
	}
	
	// Set in inspector
	public ButtonType type;
	
	public GameObject alert;

	// Use this for initialization
	void Start () {
		
		TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
		
	}
	
	void OnTap()
	{
		alert.gameObject.SetActiveRecursively(false);

		switch(type)
		{
		case ButtonType.Yes:
			Application.Quit();
			break;
		}
	}
}
