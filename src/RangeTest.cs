/*
 * Runs an empty diatonic range test once, when the component starts.
 */
using UnityEngine;

public class RangeTest : MonoBehaviour {
	void Start () {
		DiatonicRangeTest();
	}
	
	void DiatonicRangeTest() {
	}
}
