/*
 * Shows the input mode label. Unless in scene PracticeSelectTraining, it adds the training label
 * above it. Unless in PracticeSelectType, it also adds the type label above both.
 */
using UnityEngine;

public class PracticeSelectionIndicator : MonoBehaviour
{
	void Start ()
	{
		TextMesh mesh = GetComponent<TextMesh>();
		mesh.text="Tipo de treino";
		mesh.text=Labels.Mode[(int)Options.InputMode];
		if(Application.loadedLevelName=="PracticeSelectTraining"){return;}
		mesh.text=Labels.Training[(int)Options.TrainingMode]+"\n"+mesh.text;
		if(Application.loadedLevelName=="PracticeSelectType"){return;}
		mesh.text=Labels.Type[(int)Options.Type]+"\n"+mesh.text;
		
	}
}
