/*
 * Cycles the background music on each tap, saves the choice in the profile and shows a matching
 * icon. Start restores the saved option, SetState plays or mutes and stores it, and Update keeps
 * the icon in step.
 */
using UnityEngine;

public class AudioButton : MonoBehaviour {

	BGSOptions state;

	public Renderer icon;

	public Texture[] icons;

	string[] bgMusics = {"bg1", "bg2", "bg3", "bg4"};

	// Use this for initialization
	void Start () {
	
		TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));

		AudioManager.SetBGSVolume(0.2f);

		int s = Profile.GetInt(ProfileStrings.CURRENT_BGS, -1);

		if(s < 0) SetState(state);

		else
			SetState((BGSOptions)s);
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
			AudioManager.PlayBGS(bgMusics[(int)state]);
			AudioManager.Unmute();
			break;
		}

		Profile.SetInt(ProfileStrings.CURRENT_BGS, (int)state);
	}

	// Update is called once per frame
	void Update () {

		icon.material.mainTexture = icons[(int)state];

	}

	void OnTap()
	{
		state++;
		// The modulo by the enum's name count wraps the step after the last option back to the
		// value zero.
		SetState((BGSOptions)((int)state % System.Enum.GetNames(typeof(BGSOptions)).Length));
	}
}
