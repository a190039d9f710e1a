/*
 * Start caches the screen rectangles, textures and texts of the overlay's HelpBalloon children,
 * then hides the overlay object so OnGUI draws the help instead. A tap, or the first visit to a
 * kind of scene, shows it and pauses time; the next mouse press after that frame hides it and
 * restores time.
 */
using UnityEngine;

public class HelpButton : MonoBehaviour {

	// Set in Inspector
	public GameObject overlay;
	public GUISkin skin;

	public bool showOnStart;

	bool wasvisible;
	bool visible;

	bool justShown = false;

	Texture bg;

	Rect[] balloonsRects;
	Texture[] balloonsTextures;

	Rect[] balloonsTextRects;
	string[] balloonsTexts;
	
	// Use this for initialization
	void Start () {

		TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));

		// Load relative screen metrics
		HelpBalloon[] helpBalloons = overlay.GetComponentsInChildren<HelpBalloon>();

		balloonsRects = new Rect[helpBalloons.Length];
		balloonsTextures = new Texture[helpBalloons.Length];
		
		balloonsTextRects = new Rect[helpBalloons.Length];
		balloonsTexts = new string[helpBalloons.Length];
		
		for (int i = 0; i < helpBalloons.Length; i++) {
			
			HelpBalloon hb = helpBalloons[i];

			balloonsTexts[i] = hb.text;

			balloonsTextRects[i] = GUIHelper.PlaceholderToRect(hb.textArea);
			balloonsTextures[i] = hb.renderer.material.mainTexture;
			
			balloonsRects[i] = GUIHelper.PlaceholderToRect(hb.gameObject);
		}

		// The overlay needs a child named BG, whose texture becomes the dimmed backdrop.
		bg = overlay.transform.FindChild("BG").renderer.material.mainTexture;
		
		overlay.SetActiveRecursively(false);

		// Set vars		
		string typeLevel = Application.loadedLevelName;
		// Grand staff shares the staff flag, and staff scenes get one flag per game mode, e.g.
		// GameStaff in Practice mode uses the key GameStaffPracticeHelp.
		if(typeLevel == "GameGrandStaff") typeLevel = "GameStaff";
		if(typeLevel == "GameStaff")typeLevel += Options.Mode.ToString();

		if(showOnStart || Profile.GetBool(typeLevel + "Help", true)) this.OnTap();

		// Cleared after the check, so automatic showing happens only on the first visit.
		Profile.SetBool(typeLevel + "Help", false);
	}

	void Update()
	{

		if(visible != wasvisible)
		{
			wasvisible = visible;
		}

		if(visible)
		{
			TouchController.IgnoreTouchsUntilNextFrame();
		}

		// Skipping the tap's own frame stops the press that opened the help from closing it at
		// once.
		if(justShown)
		{
			justShown = false;
			return;
		}

		if(visible)
		{
			if (Input.GetMouseButtonDown (0))
			{
				visible = false;
				Time.timeScale = 1.0f;
			}
		}
	}
	
	void OnTap()
	{
		justShown = true;
		Time.timeScale = 0.0f;
		visible = true;
	}

	void OnGUI ()
	{
		GUI.skin = this.skin;

		GUIHelper.MakeRelative();
		
		if (visible) 
		{		
			GUI.depth = 0;

			Color c = GUI.color;
			Color b = GUI.color;
			b.a = 0;
			GUI.color = b;
			// A fully transparent full-screen button is drawn under the 70 percent opaque
			// backdrop.
			GUI.Button(GUIHelper.GetFullscreenRect(), string.Empty);
			b.a = 0.7f;
			GUI.color = b;
			GUI.DrawTexture(GUIHelper.GetFullscreenRect(), bg);
			GUI.color = c;

			for(int i = 0; i < balloonsRects.Length; i++)
			{
				GUI.DrawTexture(balloonsRects[i], balloonsTextures[i]);			
				GUI.TextArea(balloonsTextRects[i], balloonsTexts[i]);
			}
		}
	}

	/// <summary>
	/// Returns the copy made in Update, so it lags a change made by OnTap until the next Update.
	/// </summary>
	public bool IsVisible()
	{
		return wasvisible;
	}
}
