/*
 * Touch processor that blocks the touch controller and reports every touch as handled.
 */
using UnityEngine;

public class BackGroundBlocking : TouchProcessor {

	public override bool ProcessTouch (int fingerId, Vector2 position, Vector2 deltaPosition, TouchPhase phase)
	{
		TouchController.Block();
		return true;
	}
}
