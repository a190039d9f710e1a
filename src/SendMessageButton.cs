using UnityEngine;

public class SendMessageButton : MonoBehaviour {

	// Set in inspector
	public GameObject target;
	public string message;

	// Use this for initialization
	void Start () {
		
		TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
	}
	
	void OnTap()
	{
		// target needs a method with this exact name, or Unity logs an error.
		target.SendMessage(message);
	}
}
