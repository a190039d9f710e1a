using UnityEngine;

/// <summary>
/// Holds the hint text that PlatformAlternativeBalloon may replace in Awake.
/// </summary>
public class HelpBalloon : MonoBehaviour {
	
	public GameObject textArea;
	public string text;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
