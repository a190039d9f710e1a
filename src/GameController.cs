/*
 * Runs an exercise scene that waits for a tap and then runs. Start clears Score and shows the
 * clock, and in Carrer mode fills the briefing from Options; in other modes it destroys the
 * briefing objects. While waiting, the overlay is hidden whenever help is visible, and a click
 * starts the game and shuffles the staff. While running, each frame adds the frame time to Score's
 * timer, checks for a result in Carrer mode and redraws the clock.
 */
using UnityEngine;

public class GameController : MonoBehaviour {
    enum States {
        TapToStart,
        Running
    }
    private States state;

    public TextMesh time;
    public GameObject overlay;
    public HelpButton helpButton;
    public GameObject staff;
    public TextMesh briefing, briefingLabel;
    
    // Use this for initialization
    void Start() {
        Score.Reset();
        DisplayTime();
        
        // briefing
        if(Options.Mode == GameModes.Carrer) {
            // The template has three lines: a goal with %r%, two error variants split by '/', and
            // a time line with %m% and %s%.
            string[] briefingStr = briefing.text.Split('\n');
            string briefingText = briefingStr[0].Replace("%r%", Options.MinHits.ToString());
            string[] errors = briefingStr[1].Split('/');
            
            // One allowed error uses the second variant, and zero adds no error line.
            if(Options.MaxSequencedErrors == 1) {
                briefingText += "\n" + errors[1];
            } else if(Options.MaxSequencedErrors != 0) {
                briefingText += "\n" + errors[0].Replace("%w%", Options.MaxSequencedErrors.ToString());
            }
            
            // For an Options.Time of 90, %m% becomes 1 and %s% becomes 30.
            briefingText += "\n" + briefingStr[2]
                .Replace("%m%", Mathf.FloorToInt(Options.Time / 60).ToString())
                .Replace("%s%", Mathf.FloorToInt(Options.Time % 60).ToString());
            
            briefing.text = briefingText;
        } else { // destroy briefings
            Destroy(briefing.gameObject);
            Destroy(briefingLabel.gameObject);
        }
    }
    
    void StartGame() {
        Destroy(overlay);
        
        state = States.Running;
        staff.SendMessage("Shuffle");
    }
    
    // Update is called once per frame
    void Update() {
        if(state == States.TapToStart) {            
            TouchController.IgnoreTouchsUntilNextFrame();
            
            if(helpButton.IsVisible()) {
                overlay.SetActiveRecursively(false);
                // Returning here skips the click check, so no tap can start the game while help is
                // shown.
                return;
            } else {
                overlay.SetActiveRecursively(true);
            }
                
            if(Input.GetMouseButtonDown(0)) {
                StartGame();
            }
        } else {
            UpdateTime();
        }
    }
    
    void UpdateTime() {
        // make sure the game is running
        if(Time.time > 0) {
            Score.UpdateTimer(Time.deltaTime);
            
            if(Options.Mode == GameModes.Carrer) {
                CheckResult();
            }
            
            DisplayTime();
        }
    }
    
    void DisplayTime() {
        // For 75.4 seconds the clock reads 01:15.
        float displayedTime = 0;
        
        // get the correct time
        if(Options.Mode == GameModes.Carrer) {
            // Career counts down and is clamped at zero so it never shows negative time.
            displayedTime = Mathf.Max(Options.Time - Score.Timer, 0);
        } else {
            displayedTime = Score.Timer;
        }
        
        // format
        time.text = Mathf.FloorToInt(displayedTime / 60).ToString("00") + ":" + Mathf.FloorToInt(displayedTime % 60).ToString("00");
    }
    
    /// <summary>
    /// Check if there is some result
    /// </summary>
    private void CheckResult() {
        // A MinHits of 0 always ends in the practice report; otherwise, with MinHits 15, 12 hits
        // lead to Defeat and 15 lead to Victory.
        if (Score.Timer > Options.Time) {
            if(Options.MinHits == 0) {
                Application.LoadLevel("PracticeReport");
            } else if (Score.Hits < Options.MinHits) { // defeat
                Application.LoadLevel("Defeat");
            } else { // victory
                Application.LoadLevel("Victory");
            }
        }
        
        // sequenced misses surpass the errors limit
        if(Options.MinHits > 0 && Options.MaxSequencedErrors > 0 && Score.SequencedMisses >= Options.MaxSequencedErrors) {
            // With MaxSequencedErrors 3, the third miss in a row since the last hit ends the game,
            // because a hit resets the count.
            Application.LoadLevel("Defeat");
        }
    }
}
