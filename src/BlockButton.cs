using UnityEngine;

/// <summary>
/// Registers BackGroundBlocking, which claims every touch it receives.
/// </summary>
public class BlockButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		TouchController.AddTouchProcessor(typeof(BackGroundBlocking));
	
	}
}
