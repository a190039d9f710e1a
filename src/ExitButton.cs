/*
 * A tap shows the exit alert, pauses time and sets visible, after which touches are ignored each
 * frame. The first mouse press after the tap's own frame clears visible and resumes time. Awake
 * starts itself and the alert inactive.
 */
using UnityEngine;

public class ExitButton : MonoBehaviour {

	public GameObject alert;


	public bool showOnStart;

	bool wasvisible;
	bool visible;

	bool justShown = false;
	
	void Awake()
	{
		gameObject.SetActiveRecursively(false);
		alert.gameObject.SetActiveRecursively(false);
	}
	
	void Start () {
		
		TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));

	}

	void Update()
	{
		if(visible != wasvisible)
		{
			wasvisible = visible;
		}

		if(visible)
		{
			TouchController.IgnoreTouchsUntilNextFrame();
		}

		if(justShown)
		{
			justShown = false;
			return;
		}

		if(visible)
		{
			if (Input.GetMouseButtonDown (0))
			{
				visible = false;
				Time.timeScale = 1.0f;
			}
		}
	}
	
	void OnTap()
	{
		alert.gameObject.SetActiveRecursively(true);
		justShown = true;
		Time.timeScale = 0.0f;
		visible = true;
	}
}
