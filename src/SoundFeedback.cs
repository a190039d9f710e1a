using UnityEngine;

public class SoundFeedback : MonoBehaviour {

	public AudioClip tapSound;

	// Use this for initialization
	void Start () {	}

	// Update is called once per frame
	void Update () {	}
	
	void OnTap()
	{
		// Plays tapSound on every tap and does nothing else.
		AudioManager.PlaySFX(tapSound);
	}
}
