using UnityEngine;

public class IntroController : MonoBehaviour {
    
    float ttl;
    float time = 5.5f;
    
	// Use this for initialization
	void Start () {
        ttl = Time.time + time;
        
        // A missing key reads as -1, so the intro sound plays unless Mute was stored.
        if (Profile.GetInt(ProfileStrings.CURRENT_BGS, -1) != (int)BGSOptions.Mute) {
            AudioManager.PlayBGS("intro", false);
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown(0) || Time.time > ttl) {
            Application.LoadLevel("MainMenu");
        }
	}
}
