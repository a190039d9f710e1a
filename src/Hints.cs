/*
 * Removes its GameObject at start when Options.ShowHints is off.
 */
using UnityEngine;

public class Hints : MonoBehaviour
{
	void Start()
	{
		if(!Options.ShowHints)
		{
			Destroy(gameObject);
		}
	}
	
	void Update()
	{
		
	}
}
