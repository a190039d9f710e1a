/*
 * Fills a TextMesh template at start: each %key% is replaced by that key's profile value, read
 * with the type at the same index in types. Types therefore needs at least as many entries as
 * keys.
 */
using UnityEngine;

public class ProfileVariables : MonoBehaviour
{
	public string[] keys;
	public ValueTypes[] types;
	public enum ValueTypes
	{
		StringValue,
		FloatValue,
		IntValue,
		BoolValue
	}
	
	
	void Start ()
	{
		string text = GetComponent<TextMesh>().text;
		for(int i = 0; i<keys.Length;i++)
		{
			string value = string.Empty;
			ValueTypes type = types[i];
			string key = keys[i];
			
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
				value = Profile.GetBool(key).ToString();
				break;					
			}
			
			// Example: key Score of type IntValue turns "Best: %Score%" into "Best: 12" when the
			// profile holds 12.
			text=text.Replace("%"+key+"%",value);
			
		}		
		GetComponent<TextMesh>().text = text;
	}

}
