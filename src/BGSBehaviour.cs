using UnityEngine;

/// <summary>
/// Starts the named background clip as soon as the scene loads.
/// </summary>
public class BGSBehaviour : MonoBehaviour {

	public string clipName = "menu";
	public bool loop = true;

	// Use this for initialization
	void Start () {

		AudioManager.PlayBGS(clipName, loop);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
