/*
 * Shows the label for the current input mode, indexed by its enum value.
 */
using UnityEngine;

public class InputModeIndicator : MonoBehaviour
{
	
	void Start()
	{
		GetComponent<TextMesh>().text=Labels.Mode[(int)Options.InputMode];
	}
}
