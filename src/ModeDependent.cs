/*
 * Hides this object on Awake unless Options.Mode equals mode.
 */
using UnityEngine;

public class ModeDependent : MonoBehaviour
{
	public GameModes mode;	
	
	void Awake()
	{
		if(Options.Mode != mode)
		{
			gameObject.SetActiveRecursively(false);
		}
	}
}
