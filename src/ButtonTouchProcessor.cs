/*
 * Raycasts each touch into the "Button" layer and tracks, per finger id, which object that finger
 * is over. It sends OnTap on press, OnTouchEnter when a finger arrives on an object, and
 * OnTouchExit when it leaves, misses or lifts. It always returns false.
 */
using UnityEngine;
using System.Collections.Generic;


public class ButtonTouchProcessor : TouchProcessor 
{
	//caso varios dedos estejam em cima do mesmo objeto
	Dictionary <int,GameObject> touches = new Dictionary<int, GameObject>();
	private string layerName = "Button";
	override public bool ProcessTouch(int fingerId,Vector2 position, Vector2 deltaPosition, TouchPhase phase)
	{
		Ray ray = Camera.main.ScreenPointToRay(position);
		RaycastHit hit;
		int layer = 1<<LayerMask.NameToLayer(layerName);
		if(!(Physics.Raycast(ray, out hit, float.MaxValue, layer)))
		{
			// A finger that drifts off every button gets its exit here, before its phase is looked
			// at.
			if(touches.ContainsKey(fingerId) && touches[fingerId]!=null)
			{
				touches[fingerId].SendMessage("OnTouchExit",SendMessageOptions.DontRequireReceiver);
				touches.Remove(fingerId);
			}
			return false;
		}
		GameObject menuButton = hit.collider.gameObject;
		switch (phase)
		{
			case TouchPhase.Began:
				TouchEnter(fingerId,menuButton);
				// OnTap fires at the press itself, not on release.
				touches[fingerId].SendMessage("OnTap",SendMessageOptions.DontRequireReceiver);
				break;
			case TouchPhase.Moved:
            case TouchPhase.Stationary:
				// Sliding from one button onto another exits the old one before entering the new
				// one.
				if(touches.ContainsKey(fingerId) && (menuButton!=touches[fingerId]))
				{
					touches[fingerId].SendMessage("OnTouchExit",SendMessageOptions.DontRequireReceiver);
					TouchEnter(fingerId,menuButton);
				}
                // A finger first seen while moving, for example one that slid in from empty space,
                // gets OnTouchEnter but no OnTap.
                if(!touches.ContainsKey(fingerId))
                {
                    TouchEnter(fingerId,menuButton);
                }
                break;
			case TouchPhase.Ended:
			case TouchPhase.Canceled:
				if(touches.ContainsKey(fingerId))
				{
					touches[fingerId].SendMessage("OnTouchExit",SendMessageOptions.DontRequireReceiver);
					touches.Remove(fingerId);
				}
				break;
			default:
				break;
		}
		
		
		return false;
	}
	
	void TouchEnter(int fingerId,GameObject menuButton)
	{
		if(touches.ContainsKey(fingerId))
			touches[fingerId]=menuButton;
		else
			touches.Add(fingerId,menuButton);
		
		touches[fingerId].SendMessage("OnTouchEnter",SendMessageOptions.DontRequireReceiver);
	}

}
