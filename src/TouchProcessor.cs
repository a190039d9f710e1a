/*
 * Base for touch handlers that TouchController feeds every touch, lowest priority number first.
 */
using UnityEngine;

public abstract class TouchProcessor  
{
	public abstract bool ProcessTouch(int fingerId, Vector2 position, Vector2 deltaPosition, TouchPhase phase);
}
