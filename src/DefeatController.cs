using UnityEngine;

public class DefeatController : MonoBehaviour {
    public TextMesh hitsField;
    public TextMesh missesField;
    
	// Use this for initialization
	void Start () {
        // reproduce defeat's sound
        AudioManager.PlayBGS("defeat", false, true);        
        
        // update interface
        hitsField.text = Score.Hits.ToString();
        missesField.text = Score.Misses.ToString();
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
