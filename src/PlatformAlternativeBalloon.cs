/*
 * On Awake, replaces the text of a HelpBalloon on the same object with this text when the running
 * platform is in platform. Without a HelpBalloon it does nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlatformAlternativeBalloon : MonoBehaviour {
	
	public string text;
	
	/// <summary>
	/// The default list covers desktop players, editors and web players, so mobile builds keep the
	/// balloon's own text.
	/// </summary>
	public RuntimePlatform[] platform = {RuntimePlatform.LinuxPlayer,
		                                 RuntimePlatform.OSXDashboardPlayer,
		                                 RuntimePlatform.OSXEditor,
		                                 RuntimePlatform.OSXPlayer,
		                                 RuntimePlatform.OSXWebPlayer,
		                                 RuntimePlatform.WindowsEditor,
		                                 RuntimePlatform.WindowsPlayer,
		                                 RuntimePlatform.WindowsWebPlayer};
	
	void Awake(){
		HelpBalloon balloon = GetComponent<HelpBalloon>();
		if(balloon==null)return;
		List<RuntimePlatform> platforms = new List<RuntimePlatform>(platform);
		if(platforms.Contains(Application.platform)){
			balloon.text=text;
		}
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
}
