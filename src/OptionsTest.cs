/*
 * Logs the options before and after calling Options.Load(2).
 */
using UnityEngine;

public class OptionsTest : MonoBehaviour {

	void Start () {
		Debug.Log(Options.ToString());
		Options.Load(2);
		Debug.Log(Options.ToString());
	}
	
	void Update () {
	}
}
