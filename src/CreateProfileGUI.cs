/*
 * Draws the profile name text field, cuts its content to at most 20 characters, and passes it to
 * CreateProfileController on every GUI event.
 */
using UnityEngine;

public class CreateProfileGUI : MonoBehaviour
{
	public GUISkin skin;
	public GameObject nameFieldPlaceholder;
	private Rect nameFieldRect;
	private string profileName=string.Empty;
	private CreateProfileController controller;
	void Start () {
		controller = GetComponent<CreateProfileController>();
		nameFieldRect = GUIHelper.PlaceholderToRect(nameFieldPlaceholder);
	}
	void Update () {
	
	}
	
	void OnGUI(){
		GUIHelper.MakeRelative();
		
		GUI.skin=skin;
		GUI.SetNextControlName("ProfileName");
		profileName = GUI.TextField(nameFieldRect,profileName);
		// Mathf.Min keeps Substring in range for names shorter than 20.
		profileName = profileName.Substring(0,Mathf.Min(20,profileName.Length));
		controller.SetName(profileName);
	}
}
