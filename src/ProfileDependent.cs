/*
 * If showWhenProfile is set, keeps this object only when a profile is active (Id of 0 or more);
 * otherwise only when none is.
 */
using UnityEngine;

public class ProfileDependent : MonoBehaviour
{
	public bool showWhenProfile = true;
	
	void Awake ()
	{
		if(Profile.Id<0)
		{
			if(showWhenProfile)
				gameObject.SetActiveRecursively(false);
		}
		else
		{
			if(!showWhenProfile)
				gameObject.SetActiveRecursively(false);
		}
	}
}
