/*
 * Exercises the Profile API on a cleared PlayerPrefs store. It creates two profiles and checks
 * that values and per-key lists follow the active profile. It then switches between and deletes
 * profiles, logging which PlayerPrefs keys and ids remain. PlayerPrefs is wiped both before and
 * after, so running it discards any saved data.
 */
using UnityEngine;

public class ProfileTest : MonoBehaviour
{
	void Start()
	{
		PlayerPrefs.DeleteAll();
		
		Debug.Log("Creating new profile...");
		Profile.Create();
		Profile.SetString("Name", "Berta");
		Profile.SetInt("Score", 5);
		Profile.SetFloat("Float", 0.4f);
		
		Test.Is("Profile Name", Profile.GetString("Name"), "Berta");
		
		Debug.Log("Creating new profile...");
		Profile.Create();
		Profile.SetString("Name", "Rafael");
		
		Test.Is("Profile Name", Profile.GetString("Name"), "Rafael");
		
		Debug.Log("Retrieving list...");
		// The test expects the newest profile first: Rafael, created second, sits at index 0.
		string[] names = Profile.GetStringList("Name");
		
		Test.Is("Names List [0]", names[0], "Rafael");
		Test.Is("Names List [1]", names[1], "Berta");
		
		Debug.Log("Switching back to Berta profile...");
		Profile.Switch(0);
		
		Test.Is("Score", Profile.GetInt("Score"), 5);
		Debug.Log("Score list... should print {0, 5}");
		// This order matches the names list, so Rafael's profile, which never set Score, comes
		// first.
		foreach(int i in Profile.GetIntList("Score")) {
			Debug.Log("Score list:" + i);
		}
		
		Test.Is("Float", Profile.GetFloat("Float"), 0.4f);
		Debug.Log("Float list... should print {0, 0.4f}");
		foreach(float i in Profile.GetFloatList("Float")) {
			Debug.Log("Score list:" + i);
		}
		
		Debug.Log("Check Keys...");
		// These key names are the storage layout the test looks for: a ProfileKeys<id> string
		// array plus one Profile<id><key> entry per value, checked here for id 0.
		Debug.Log("Has key score: " + PlayerPrefs.HasKey("ProfileKeys0"));
		Debug.Log("Has key score: " + PlayerPrefs.HasKey("Profile0Score"));
		Debug.Log("Has key float: " + PlayerPrefs.HasKey("Profile0Float"));
		Debug.Log("Has key name: " + PlayerPrefs.HasKey("Profile0Name"));
		string[] keys = PlayerPrefsX.GetStringArray("ProfileKeys0");
		Debug.Log("Keys: " + string.Join(", ", keys));
		
		Debug.Log("Delete...");
		Profile.Delete();
		Debug.Log("Is Deleted...");

		Debug.Log("Has key score: " + PlayerPrefs.HasKey("ProfileKeys0"));
		Debug.Log("Has key score: " + PlayerPrefs.HasKey("Profile0Score"));
		Debug.Log("Has key float: " + PlayerPrefs.HasKey("Profile0Float"));
		Debug.Log("Has key name: " + PlayerPrefs.HasKey("Profile0Name"));
		
		string remainingIds = string.Empty;
		// IdsList is logged after each Delete to show which profile ids are still registered.
		foreach(int i in Profile.IdsList) {
			remainingIds += i + ", ";
		}
		Debug.Log("Remaining ids: " + remainingIds);
		
		names = Profile.GetStringList("Name");
		Debug.Log("Remaining names: " + string.Join(", ", names));
		
		Profile.Switch(1);
		
		Profile.Delete();
		
		remainingIds = string.Empty;
		foreach(int i in Profile.IdsList) {
			remainingIds += i + ", ";
		}
		Debug.Log("Remaining ids: " + remainingIds);
		
		PlayerPrefs.DeleteAll();
	}
	
	void Update()
	{
	}
}
