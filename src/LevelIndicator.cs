/*
 * Sets its TextMesh to "Fase " followed by Options.Level.
 */
using UnityEngine;

public class LevelIndicator : MonoBehaviour
{
	void Start ()
	{
		GetComponent<TextMesh>().text="Fase "+Options.Level;
	}
}
