/*
 * Holds the entered name and, when it is non-empty, makes a profile, stores the name in it and
 * loads exercise mode selection.
 */
using UnityEngine;

public class CreateProfileController : MonoBehaviour {
    string profileName = string.Empty;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    
    public void SetName(string newName) {
        profileName = newName;
    }
    
    public void CreateProfile() {
        if(!string.IsNullOrEmpty(profileName)) {
            // Create switches to the new profile first, so Name is stored under the new id.
            Profile.Create();
            Profile.SetString("Name", profileName);
            Application.LoadLevel("SelectExerciseMode");
        }
    }
}
