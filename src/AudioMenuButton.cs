/*
 * Toggles the menu music between playing and muted on tap, saving the choice under the same
 * profile key the in-game music button uses. selectedMusic remembers a non-mute option so a tap
 * from mute has something to restore.
 */
using UnityEngine;

public class AudioMenuButton : MonoBehaviour {

	BGSOptions state;

	BGSOptions selectedMusic;

	public Renderer icon;

	public Texture[] icons;

	string[] bgMusics = {"menu"};

	// Use this for initialization
	void Start () {
		
		TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
		
		AudioManager.SetBGSVolume(1.0f);
		
		selectedMusic = (BGSOptions)Profile.GetInt(ProfileStrings.CURRENT_BGS, -1);
		SetState(selectedMusic);
		// This runs after SetState has applied and saved the stored option, so a saved Mute stays
		// muted while a later tap plays BGS1.
		if(selectedMusic == BGSOptions.Mute) selectedMusic = BGSOptions.BGS1; 
	}
	
	void SetState(BGSOptions newState)
	{
		state = newState;
		
		switch(state)
		{
		case BGSOptions.Mute:
			AudioManager.MuteBGS();
			break;
		default:
			AudioManager.PlayBGS(bgMusics[0], false, true);
			AudioManager.Unmute();
			break;
		}
		
		Profile.SetInt(ProfileStrings.CURRENT_BGS, (int)state);
	}
	
	// Update is called once per frame
	void Update () {
		
		if (state == BGSOptions.Mute) icon.material.mainTexture = icons[1];
		else icon.material.mainTexture = icons[0];
		
	}
	
	void OnTap()
	{
		if(state == BGSOptions.Mute) SetState(selectedMusic);
		else SetState(BGSOptions.Mute);
	}
}
