/*
 * Maps GUI drawing to a 960×640 reference layout scaled only by screen height. Turns scene
 * placeholder objects into GUI rectangles in those reference units.
 */
using UnityEngine;

public class GUIHelper {
	private static Vector2 referenceSize = new Vector2(960,640);
	public static void MakeRelative(){
		// Example: a 1280-pixel-high screen gives scale 2, so reference width 960 covers 1920
		// pixels.
		float scale = Screen.height/referenceSize.y;
		
		GUI.matrix=Matrix4x4.TRS(Vector3.zero,Quaternion.identity,new Vector3(scale,scale,1));
	}
	
	public static Vector2 GetSize(){
		return referenceSize;
	}
	
	public static Rect GetFullscreenRect(){
		float scale = Screen.height/referenceSize.y;
		return new Rect(0,0,Screen.width/scale,Screen.height/scale);
	}
	
	public static Rect AbsRect(Rect relrect){
		return new Rect{x=relrect.x*referenceSize.x,y=relrect.y*referenceSize.y,width=relrect.width*referenceSize.x,height=relrect.height*referenceSize.y};
	}
	
	public static Rect PlaceholderToRect(GameObject placeholder){
		Bounds bounds = placeholder.renderer.bounds;
		placeholder.SetActiveRecursively(false);
		Vector3 min = Camera.main.WorldToScreenPoint(bounds.min);
		Vector3 max = Camera.main.WorldToScreenPoint(bounds.max);
		float x = min.x;
		float y = max.y;
		float width = max.x - x;
		float height = y - min.y;
		// Screen y grows upward while GUI y grows downward, so the top edge is flipped against the
		// screen height.
		y = Screen.height - y;
		float scale =  Screen.height/referenceSize.y;
		x/=scale;
		y/=scale;
		width/=scale;
		height/=scale;
		return new Rect(x,y,width,height);
	}
}
