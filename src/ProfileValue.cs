/*
 * Writes one profile value into this object's TextMesh at start. The value is read by key as the
 * chosen type and converted to a string.
 */
using UnityEngine;

public class ProfileValue : MonoBehaviour
{
	public ValueTypes type;
	public string key;
	public enum ValueTypes
	{
		StringValue,
		FloatValue,
		IntValue,
		BoolValue
	}
	
	
	void Start ()
	{
		string value = string.Empty;
		switch(type)
		{
			case ValueTypes.StringValue:
				value = Profile.GetString (key);
				break;
			case ValueTypes.IntValue:
				value = Profile.GetInt(key).ToString();
				break;
			case ValueTypes.FloatValue:
				value = Profile.GetFloat (key).ToString();
				break;
			case ValueTypes.BoolValue:
				// Bool.ToString yields "True" or "False".
				value = Profile.GetBool(key).ToString();
				break;					
		}
		
		GetComponent<TextMesh>().text = value;
	}

}
