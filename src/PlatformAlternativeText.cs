/*
 * On Awake, replaces the text of a TextMesh on the same object with this text when the running
 * platform is in platform. Without a TextMesh nothing changes.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlatformAlternativeText : MonoBehaviour {
	
	public string text;
	
	/// <summary>
	/// By default only desktop, editor and web players match, so mobile builds keep the mesh's own
	/// text.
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
		TextMesh mesh = GetComponent<TextMesh>();
		if(mesh==null)return;
		List<RuntimePlatform> platforms = new List<RuntimePlatform>(platform);
		if(platforms.Contains(Application.platform)){
			mesh.text=text;
		}
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
