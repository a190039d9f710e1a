/*
 * Hides this object on Awake unless Options.InputMode is in modes; an empty modes array always
 * hides it.
 */
using UnityEngine;
using System.Collections.Generic;

public class InputModeDependent : MonoBehaviour
{
	public InputModes[] modes;
	
	void Awake()
	{
		List<InputModes> modeList = new List<InputModes>(modes);
		if(!modeList.Contains(Options.InputMode))
		{			
			gameObject.SetActiveRecursively(false);
		}
	}
}
