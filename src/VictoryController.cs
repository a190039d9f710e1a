using UnityEngine;

public class VictoryController : MonoBehaviour {
    public TextMesh hitsField;
    public TextMesh missesField;
    
	// Use this for initialization
	void Start () {
        // reproduce victory's sound
        AudioManager.PlayBGS("victory", false, true);        
        
        // update interface
        hitsField.text = Score.Hits.ToString();
        missesField.text = Score.Misses.ToString();
        
        // handle progress
        int last = Profile.GetInt("LastLevel" + Options.InputMode);
        // Progress only moves forward; replaying a lower level never lowers LastLevel.
        if(last < Options.Level) {
            Profile.SetInt("LastLevel" + Options.InputMode, Options.Level);
            Profile.SetInt("JustUnlockedLevel" + Options.InputMode, Options.Level);
        }
    }
	
	// Update is called once per frame
	void Update () {
	}
}
