/*
 * Loops a credits text upward inside a placeholder-sized area. OnGUI draws the lines and, on a
 * repaint, measures the first one. Update advances the offset until that line has scrolled out,
 * then moves it to the end of the list and asks for a new measurement.
 */
using UnityEngine;
using System.Collections.Generic;

public class AboutGUI : MonoBehaviour
{
	public GUISkin skin;
	
	private string[] content;
	
	private float velocity = 50f;
	public TextAsset text;
	public GameObject creditsPlaceholder;
	
	private Rect creditsRect;
	
	private List<string> contentList;
	
	private bool heightCalculated;
	private float height;
	private float offset;
	
	void Start () {
		creditsRect=GUIHelper.PlaceholderToRect(creditsPlaceholder);
		contentList = new List<string>(text.text.Split('\n'));
		content = contentList.ToArray();
		// Minus the area height starts the text just below the visible area, so it scrolls in from
		// the bottom.
		offset =-creditsRect.height;
		
	}
	void Update () {
		if(heightCalculated){
			offset+=velocity*Time.deltaTime;
			// Example: a 40-unit first line recycles after 0.8 s at 50 units per second. Clearing
			// the flag makes OnGUI measure the new first line.
			if(offset>=height){
				string first = contentList[0];
				contentList.RemoveAt(0);
				contentList.Add(first);
				content = contentList.ToArray();
				offset=0;
				heightCalculated=false;
			}
		}
	}
	
	void OnGUI () {
		GUIHelper.MakeRelative();
		GUI.skin=skin;
		GUI.BeginGroup(creditsRect);
		// The area's top moves up by offset while its height grows by the same amount, so its
		// bottom edge stays at the bottom of the group.
		GUILayout.BeginArea(new Rect(0,-offset,creditsRect.width,creditsRect.height+offset));

			GUILayout.BeginVertical();
			foreach(string label in content){
				GUIStyle style = skin.label;
				string[] parts = label.Split(':');
				string toWrite=label;
				if(parts.Length>1){
					// A line such as "1:Credits" shows "Credits" in title1. A line like
					// "Music:Theme" has an unknown prefix, so it is written whole in the label
					// style.
					switch(parts[0]){
						case "1":
							style = skin.GetStyle("title1");
							toWrite = parts[1];
							break;
						case "2":
							style = skin.GetStyle("title2");
							toWrite = parts[1];
							break;
					}
				}
				
				GUILayout.Label(toWrite,style);
				
				if(Event.current.type==EventType.Repaint && !heightCalculated){
					height = GUILayoutUtility.GetLastRect().height+skin.label.margin.bottom;
					heightCalculated=true;
				}
			}
			GUILayout.EndVertical();
			
			
		GUILayout.EndArea();
		GUI.EndGroup();
	}
}
