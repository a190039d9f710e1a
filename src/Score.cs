using UnityEngine;

/// <summary>
/// Per-game tally singleton; GameController.Start resets it, and the result screens read it
/// afterwards.
/// </summary>
public class Score  {
    private float timer = 0;
    private int hits = 0;
    private int misses = 0;
    private int sequencedMisses = 0;
    
    #region Instance Methods
        private Score() {
            
        }
        
        private static Score _instance = null;
	    private static Score instance {
		    get {
			    if(_instance == null) {
				    _instance = new Score();
			    }
			    return _instance;
            }
	    }
    
        public static void Reset() {
            _instance = null;
        }
    #endregion
    
    #region Timer
        /// <summary>
        /// Updates the timer.
        /// </summary>
        /// <param name='delta'>
        /// Time delta.
        /// </param>
        public static void UpdateTimer(float delta) {
            instance.timer += delta;
        }

        /// <summary>
        /// Gets the current timer value.
        /// </summary>
        /// <value>
        /// The timer.
        /// </value>
        public static float Timer {
            get {
                return instance.timer;
            }
        }
    #endregion
    
    #region Hits
        /// <summary>
        /// Adds a hit.
        /// </summary>
        public static void AddHit() {
            instance.hits ++;
            // A hit ends a miss streak, so GameController's limit only counts consecutive misses.
            instance.sequencedMisses = 0;
        }

        /// <summary>
        /// Gets the hits.
        /// </summary>
        /// <value>
        /// The hits.
        /// </value>
        public static int Hits {
            get {
                return instance.hits;
            }
        }
    #endregion
    
    #region Misses
        /// <summary>
        /// Adds a miss.
        /// </summary>
        public static void AddMiss() {
            instance.misses ++;
            // Misses grow both the total and the current streak; e.g. three misses then a hit
            // leave misses 3 and streak 0.
            instance.sequencedMisses ++;
        }

        /// <summary>
        /// Gets the misses.
        /// </summary>
        /// <value>
        /// The misses.
        /// </value>
        public static int Misses {
            get {
                return instance.misses;
            }
        }
        
        /// <summary>
        /// Gets the #sequenced misses.
        /// </summary>
        /// <value>
        /// The #sequenced misses.
        /// </value>
        public static int SequencedMisses {
            get {
                return instance.sequencedMisses;
            }
        }
    #endregion
}
