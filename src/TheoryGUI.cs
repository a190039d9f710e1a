/*
 * Shows a theory text loaded from Resources under Theory/ inside a placeholder-sized scroll area.
 * Lines appear as titles, plain text, images, or image buttons that play a sound. On desktop,
 * editor and web players the scroll view moves itself. Elsewhere, Update drives scrolling from
 * drags with inertia, clamped by the content height that OnGUI sums on its first repaint.
 */
using UnityEngine;
using System.Collections.Generic;

public class TheoryGUI : MonoBehaviour {
    const string THEORY_FOLDER = "Theory/";
	
	public GUISkin skin;
	
	Vector2 scrollPosition = Vector2.zero;
	private string[] content;
	
	private float scrollDamping = 0.7f;
	private float dampingThreshold = 1f;
	
	private float currentVelocity;
	private float lastMouseY;
	
	private bool heightCalculated;
	private float height;
	
	private List<RuntimePlatform> noScrollPlatformList;
	
	public GameObject contentPlaceholder;
	private Rect contentRect;
	
	private RuntimePlatform[] noScrollPlatform = {RuntimePlatform.LinuxPlayer,
		                                          RuntimePlatform.OSXDashboardPlayer,
		                                          RuntimePlatform.OSXEditor,
		                                          RuntimePlatform.OSXPlayer,
		                                          RuntimePlatform.OSXWebPlayer,
		                                          RuntimePlatform.WindowsEditor,
		                                          RuntimePlatform.WindowsPlayer,
		                                          RuntimePlatform.WindowsWebPlayer};
	
	void Start () {
		noScrollPlatformList =new List<RuntimePlatform>(noScrollPlatform); 
		contentRect = GUIHelper.PlaceholderToRect(contentPlaceholder);
		TextAsset textAsset = Resources.Load(THEORY_FOLDER+Options.TheoryFile) as TextAsset;
		content = textAsset.text.Split('\n');
		lastMouseY = Input.mousePosition.y;
	}
	
	void Update () {
		
		if(noScrollPlatformList.Contains(Application.platform))return;
		
		// While held, velocity is the pointer's vertical movement since last frame in reference
		// units: on a 1280-pixel-high screen, 20 pixels upward give 10.
		if(Input.GetMouseButton(0))
			currentVelocity = -(lastMouseY-Input.mousePosition.y)*GUIHelper.GetSize().y/Screen.height;
		
		lastMouseY=Input.mousePosition.y;
		
		
		// On the frame a press starts nothing is applied, so a velocity taken from the stale
		// pointer position never moves the content. While held, each frame's drag is damped once
		// before being applied, so the content follows at 0.7 of the pointer.
		if(!Input.GetMouseButtonDown(0) && currentVelocity!=0){
			currentVelocity*=scrollDamping;
			
			scrollPosition.y+=currentVelocity;
			
			// Once released, a velocity of 10 shrinks by 0.7 each frame (7, 4.9, and so on down to
			// 0.82) and is zeroed when under 1.
			if(Mathf.Abs(currentVelocity)<dampingThreshold)
				currentVelocity=0;
			
			if(scrollPosition.y<0){
				scrollPosition.y=0;
				currentVelocity=0;
			}
			
			if(scrollPosition.y>height-contentRect.height){
				scrollPosition.y=height-contentRect.height;
				currentVelocity=0;
			}
		}
	}
	
	
	void OnGUI () {
		
		GUIHelper.MakeRelative();
		GUI.skin=skin;
		GUI.BeginGroup(contentRect);
		// Only on these platforms is the returned position kept; elsewhere it is discarded so
		// Update's inertia alone sets scrollPosition.
		if(noScrollPlatformList.Contains(Application.platform))
			scrollPosition = GUILayout.BeginScrollView(scrollPosition,GUILayout.Width(contentRect.width),GUILayout.Height(contentRect.height));
		else
			GUILayout.BeginScrollView(scrollPosition,GUILayout.Width(contentRect.width),GUILayout.Height(contentRect.height));
			GUILayout.BeginVertical();
			foreach(string label in content){
				GUIStyle style = skin.label;
				// Lines use "kind:value"; "imagesound:image:clip" also needs a third part, or
				// parts[2] throws.
				string[] parts = label.Split(':');
				string toWrite=label;
				string extra=string.Empty;
				if(parts.Length>1){
					switch(parts[0]){
						case "1":
							style = skin.GetStyle("title1");
							toWrite = parts[1];
							break;
						case "2":
							style = skin.GetStyle("title2");
							toWrite = parts[1];
							break;
						case "image":							
							toWrite = parts[1];
							break;
						case "imagesound":
							toWrite = parts[1];
							extra=parts[2];
							break;
					}
				}
				if(parts[0]=="imagesound")
				{
					if(GUILayout.Button(Resources.Load(THEORY_FOLDER+toWrite) as Texture, skin.box))
					{
						AudioManager.PlaySFX(Resources.Load(THEORY_FOLDER+extra) as AudioClip);
					}
				}
				else if(parts[0]=="image")
				{
					
					GUILayout.Box(Resources.Load(THEORY_FOLDER+toWrite) as Texture);
				}
				else
				{
					GUILayout.Label(toWrite,style);
				}
				
				// Height is summed over every item during the first repaint only, images included,
				// each with the label style's bottom margin.
				if(Event.current.type==EventType.Repaint &&!heightCalculated)
				{
					
					height+= GUILayoutUtility.GetLastRect().height+skin.label.margin.bottom;					
				}
			}
			// The flag is set after the loop so the whole first repaint pass is counted, not only
			// the first item.
			if(!heightCalculated && Event.current.type==EventType.Repaint){
				heightCalculated=true;
			}
			GUILayout.EndVertical();
		GUILayout.EndScrollView();
		GUI.EndGroup();
	}
	
	void ScrollMovement(){
	}

}
