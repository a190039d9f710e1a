/*
 * Answer button that sends its scale to the staff when tapped or when its key is pressed, locking
 * the buttons under its parent first so later taps are ignored. PunchColor tints it for punchTime
 * seconds before it returns to its normal color, and Unlock reopens input.
 */
using UnityEngine;

public class MajorMinorButton : MonoBehaviour {

	// Set in Inspector
	public Staff staff;
	public int scale;
	public string key;

	Color normalColor;
	Color punchColor;
	float punchEndTime; 
	bool punching;

	bool locked;

	float punchTime = 1.0f;


	// Use this for initialization
	void Start () {
	
		normalColor = renderer.material.color;

		TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));

		// Falls back to the first Staff found in the scene when none is set in the inspector.
		if(staff == null)
			staff = (Staff)FindObjectOfType(typeof(Staff));
	}
	
	// Update is called once per frame
	void Update () {
		if(punching)
		{
			float punchStartTime = punchEndTime - punchTime;
			float punchProgress = Time.time - punchStartTime / punchTime;
			
			renderer.material.color = Color.Lerp(punchColor, normalColor, punchProgress);

			if(Time.time > punchEndTime)
			{
				renderer.material.color = normalColor;
				punching = false;
			}
		}

		// Keys testing
		if(Input.GetKeyDown(key))
		{
			OnTap();
		}
	}

	void OnTap()
	{
		if(locked) return;

		// Broadcasting from the parent locks this button and every other one under it.
		transform.parent.BroadcastMessage("Lock");

		staff.InputMajorMinor(scale, this);
	}

	public void Lock()
	{
		locked = true;
	}

	public void Unlock()
	{
		locked = false;
	}

	public void PunchColor(Color color)
	{
		punchColor = color;
		punchEndTime = Time.time + punchTime;
		punching = true;
	}
}
