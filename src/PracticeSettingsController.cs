using UnityEngine;

public class PracticeSettingsController : MonoBehaviour {
    
	// Use this for initialization
	void Start () {
        // set practice mode
        Options.Mode = GameModes.Practice;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
