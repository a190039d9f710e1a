using UnityEngine;

public class MainMenuController : MonoBehaviour {
    
	// Use this for initialization
	void Start () {
        // reset options
        Options.Reset();
	}
	
	// Update is called once per frame
	void Update () {
	}
}
