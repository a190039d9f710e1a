using UnityEngine;

public class PracticeReportController : MonoBehaviour {
    public TextMesh timeField;
    public TextMesh hitsField;
    public TextMesh missesField;
    
	// Use this for initialization
	void Start () {
        // reproduce intro's sound
        AudioManager.PlayBGS("intro", false, true);
        
        // update interface
        hitsField.text = Score.Hits.ToString();
        missesField.text = Score.Misses.ToString();
        float seconds = Score.Timer;
        // Same mm:ss format as the game screen, but shows the elapsed time.
        timeField.text = Mathf.FloorToInt(seconds / 60).ToString("00") + ":" + Mathf.FloorToInt(seconds % 60).ToString("00");
    }
	
	// Update is called once per frame
	void Update() {
	
	}
}
