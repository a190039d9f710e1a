using UnityEngine;

public class ExerciseButton : MonoBehaviour {

	public GameObject lockSymbol;

	// Set Levels in the inspector
	public int level;
	public Clefs clef;
	public int variation = -1;
	public Types type;
	public TrainingModes mode;
	public int root = -1;

	public Color lockedColor;

	// Called by Animation Event
	public void PlayUnlockSound()
	{
		// Called by the unlock animation event and plays this object's AudioSource.
		AudioManager.PlaySFX(audio);
	}

	// Use this for initialization
	void Start () {
		
		TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));

		// Level N opens once level N-1 is cleared. For example, LastLevel 3 unlocks levels up to
		// 4.
		if(level <= Profile.GetInt("LastLevel" + Options.InputMode) + 1) // Clear prev level to unlock
		{
			// Only the newly unlocked level animates. Setting the marker to -1 stops the animation
			// from replaying next visit.
			if(level == Profile.GetInt("JustUnlockedLevel" + Options.InputMode) + 1)
			{
				animation.Play();
				Profile.SetInt("JustUnlockedLevel" + Options.InputMode, -1);
			}
			else
				lockSymbol.SetActiveRecursively(false);
		}
		else
		{
			// Locked buttons leave their layer and take the locked tint.
			this.gameObject.layer = LayerMask.NameToLayer("Default");
			renderer.material.color = lockedColor;
		}
	}
	
	// Touching the Button
	void OnTap()
	{
		string scene = "GameStaffComplete"; // now it's always complete clef

		if(mode == TrainingModes.Hearing) scene = "GameHearing";

		Options.Mode = GameModes.Carrer;
		Options.Level = level;
		Options.Clef = clef;
		Options.TrainingMode = mode;
		Options.Type = type;
		Options.Root = root;
		Options.Variation = variation;

		Application.LoadLevel(scene);
	}
}
