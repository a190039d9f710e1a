/*
 * Holds the game's settings in one lazily created instance that is reached only through static
 * properties, so every scene reads and writes the same values. Reset drops that instance, and the
 * next access rebuilds the defaults: Practice mode, 60 seconds, 15 hits and 3 errors in a row.
 * Setting Difficulty also calls Load, which reads a text resource chosen by input mode and
 * difficulty and overwrites six values, so InputMode must be set before Difficulty.
 */
using UnityEngine;

public class Options {
    private GameModes mode = GameModes.Practice;
	private InputModes inputMode;
	private TrainingModes trainingMode;
	private Types type;
	private Clefs clef;
	private int variation;
	/// <summary>
	/// Root alone defaults to -1 rather than zero.
	/// </summary>
	private int root = -1;
	private int difficulty;
	private int level;
    /// <summary>
    /// Seconds the game lasts in Carrer mode; GameController ends the game once Score's timer
    /// passes this value.
    /// </summary>
    private float time = 60;
    private float rightTime = 0.5f;
    private float errorTime = 2;
    /// <summary>
    /// Zero turns off the limit on misses in a row.
    /// </summary>
    private int maxSequencedErrors = 3;
    /// <summary>
    /// Zero means practice: the game then ends with the practice report and has no error limit.
    /// </summary>
    private int minHits = 15;
    private bool showHints = false;
    private bool showDegrees = false;
    private string theoryFile = string.Empty;
    
    private Options() {
        
    }
    
    private static Options _instance = null;
	private static Options instance {
		get {
			// Built on the first access after startup or after Reset.
			if(_instance == null) {
				_instance = new Options();
			}
			return _instance;
        }
	}
    
    public static void Reset() {
        // Values set before this call are lost; MainMenuController calls it at start.
        _instance = null;
    }
	
	#region GameModes
		public static GameModes Mode {
			get { return instance.mode; }
			set { instance.mode = value; }
		}
	#endregion
    
	#region InputModes
		public static InputModes InputMode {
			get { return instance.inputMode; }
			set { instance.inputMode = value; }
		}
	#endregion

	#region TrainingModes
		public static TrainingModes TrainingMode {
			get { return instance.trainingMode; }
			set { instance.trainingMode = value; }
		}
	#endregion

	#region Types
		public static Types Type {
			get { return instance.type; }
			set { instance.type = value; }
		}
	#endregion

	#region Clefs
		public static Clefs Clef {
			get { return instance.clef; }
			set { instance.clef = value; }
		}
	#endregion

	#region Variation
		public static int Variation {
			get { return instance.variation; }
			set { instance.variation = value; }
		}
	#endregion
	
	#region Root
		public static int Root {
			get { return instance.root; }
			set { instance.root = value; }
		}
	#endregion

	#region Difficulty
		public static int Difficulty {
			get { return instance.difficulty; }
			// A value of -1 is stored, but Load returns at once and the current values stay.
			set { instance.difficulty = value; Load(instance.difficulty); }
		}
	#endregion
	
	#region Level
		public static int Level {
			get { return instance.level; }
			set { instance.level = value; }
		}
    #endregion
    
    #region Time
        public static float Time {
			get { return instance.time; }
			set { instance.time = value; }
		}
    #endregion
    
    #region Error Time
        public static float ErrorTime {
			get { return instance.errorTime; }
			set { instance.errorTime = value; }
		}
    #endregion
    
    #region Right Time
        public static float RightTime {
			get { return instance.rightTime; }
			set { instance.rightTime = value; }
		}
    #endregion
    
    #region Sequenced Errors
        public static int MaxSequencedErrors {
			get { return instance.maxSequencedErrors; }
			set { instance.maxSequencedErrors = value; }
		}
    #endregion

    #region Hits
        public static int MinHits {
			get { return instance.minHits; }
			set { instance.minHits = value; }
		}
    #endregion
    
    #region Hints
        public static bool ShowHints {
			get { return instance.showHints; }
			set { instance.showHints = value; }
		}
    #endregion
    
    #region Degrees
        public static bool ShowDegrees {
			get { return instance.showDegrees; }
			set { instance.showDegrees = value; }
		}
    #endregion
    
    #region Theory File
        public static string TheoryFile {
			get { return instance.theoryFile; }
			set { instance.theoryFile = value; }
		}
    #endregion

    // load options from txt file
    public static void Load(int level) {
        if (level == -1) {
            return;
        }
        
        int mode = (int)instance.inputMode;
        
        // With input mode 1 and level 2 the path is Difficulty/12, because the enum is written as
        // its number.
        TextAsset file = (TextAsset)Resources.Load("Difficulty/" + mode + level, typeof(TextAsset));
        // The lines give, in order: time in seconds, minimum hits, most errors in a row, error
        // time, show hints and show degrees; a missing resource or a bad line throws, and any
        // fields assigned before that point stay changed.
        string[] options = file.text.Split('\n');
        instance.time = float.Parse(options[0]);
        instance.minHits = int.Parse(options[1]);
        instance.maxSequencedErrors = int.Parse(options[2]);
        instance.errorTime = float.Parse(options[3]);
        instance.showHints = bool.Parse(options[4]);
        instance.showDegrees = bool.Parse(options[5]);
    }
    
    /// <summary>
    /// Lists five of the values, one per line, with each line ending in a newline.
    /// </summary>
    public static string ToString() {
        string ret = string.Empty;
        ret += "Time: " + instance.time + "\n";
        ret += "Min Hits: " + instance.minHits + "\n";
        ret += "Max Sequenced Errors: " + instance.maxSequencedErrors + "\n";
        ret += "Error Time: " + instance.errorTime + "\n";
        ret += "Show Hints: " + instance.showHints + "\n";
        return ret;
    }
}
