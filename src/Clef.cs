using UnityEngine;

public class Clef : MonoBehaviour {

	public Texture[] clefTextures;

	// Use this for initialization
	void Start () {
	
		// clefTextures needs one texture per Clefs value, in enum order.
		renderer.material.mainTexture = clefTextures[(int)Options.Clef];
	}
}
