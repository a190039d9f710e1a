using UnityEngine;

/// <summary>
/// Namespaces PlayerPrefs keys per profile as "Profile" + id + key, and records each profile's keys
/// so Delete can remove them.
/// </summary>
public class Profile {
    const string CURRENT_PROFILE_KEY = "Profile.Current";
    const string PROFILE_IDS_KEY = "Profile.Ids";
    const string PROFILE_KEY_PREFIX = "Profile";
    const string PROFILE_KEYS_ARRAY_KEY = "ProfileKeys";
    
    const string NO_PROFILE = "";
    
    private int current = -1;
    private int last = -1;
    
    private Profile() {
        // The chosen profile survives restarts; -1 means none selected.
        current = PlayerPrefs.GetInt(CURRENT_PROFILE_KEY, -1);
    }
    
    private static Profile _instance = null;
	private static Profile instance {
		get {
			if(_instance == null) {
				_instance = new Profile();
			}
			return _instance;
        }
	}
    
    /// <summary>
    /// Creates the profile key.
    /// </summary>
    /// <returns>
    /// The profile key.
    /// </returns>
    /// <param name='key'>
    /// Key.
    /// </param>
    static private string ProcessedKey(string key) {
        // With no profile selected, keys become "Profile-1" + key, shared by every session without
        // a profile.
        return PROFILE_KEY_PREFIX + instance.current + key;
    }
    
    /// <summary>
    /// Creates the profile key for the specified id.
    /// </summary>
    /// <returns>
    /// The profile key for id.
    /// </returns>
    /// <param name='id'>
    /// Identifier.
    /// </param>
    /// <param name='key'>
    /// Key.
    /// </param>
    static private string ProcessedKeyForId(int id, string key) {
        return PROFILE_KEY_PREFIX + id + key;
    }
    
    /// <summary>
    /// Creates a new profile and switches to it.
    /// </summary>
    public static void Create() {
        // create empty profile
        int id = 0;
        
        // Ids are stored newest first, so ids[0] is the highest; a new id is one past it, starting
        // at 0.
        int[] ids = PlayerPrefsX.GetIntArray(PROFILE_IDS_KEY);
        
        if(ids.Length > 0) {
            id = ids[0] + 1;
        } 
        
        int[] newIds = new int[ids.Length + 1];
        
        // Prepending keeps the newest-first order that Create relies on.
        ids.CopyTo(newIds, 1);
        newIds[0] = id;
        
        PlayerPrefsX.SetIntArray(PROFILE_IDS_KEY, newIds);
        
        // Switching records the previous profile as last, which Revert and Delete use.
        Switch(id);
    }
    
    /// <summary>
    /// Switch to the specified profile identifier.
    /// </summary>
    /// <param name='id'>
    /// Identifier.
    /// </param>
    public static void Switch(int id) {
        PlayerPrefs.SetInt(CURRENT_PROFILE_KEY, id);
        instance.last = instance.current;
        instance.current = id;
    }
    
    /// <summary>
    /// Gets the string for the specified id.
    /// </summary>
    /// <returns>
    /// The string for id.
    /// </returns>
    /// <param name='id'>
    /// Identifier.
    /// </param>
    private static string GetStringForId(int id, string key) {
        return GetStringForId(id, key, "");
    }
    
    /// <summary>
    /// Gets the string for the specified id and with a default value.
    /// </summary>
    /// <returns>
    /// The string for id.
    /// </returns>
    /// <param name='id'>
    /// Identifier.
    /// </param>
    private static string GetStringForId(int id, string key, string defaultValue) {
        return PlayerPrefs.GetString(ProcessedKeyForId(id, key), defaultValue);
    }
    
    /// <summary>
    /// Sets the string.
    /// </summary>
    /// <param name='key'>
    /// Key.
    /// </param>
    /// <param name='value'>
    /// Value.
    /// </param>
    public static void SetString(string key, string value) {
        // The key is registered before writing, since registration only happens while the key is
        // still absent.
        AddKeyToProfileArray(key);
        PlayerPrefs.SetString(ProcessedKey(key), value);
    }
    
    /// <summary>
    /// Gets the string for the current profile.
    /// </summary>
    /// <returns>
    /// The string.
    /// </returns>
    /// <param name='key'>
    /// Key.
    /// </param>
    public static string GetString(string key) {
        return GetString(key, "");
    }
    
    /// <summary>
    /// Gets the string for the current profile with a default value.
    /// </summary>
    /// <returns>
    /// The string.
    /// </returns>
    /// <param name='key'>
    /// Key.
    /// </param>
    /// <param name='defaultValue'>
    /// Default value.
    /// </param>
    public static string GetString(string key, string defaultValue) {
        return PlayerPrefs.GetString(ProcessedKey(key), defaultValue);
    }
    
    /// <summary>
    /// Gets a list of strings for all profiles.
    /// </summary>
    /// <returns>
    /// The string list.
    /// </returns>
    /// <param name='key'>
    /// Key.
    /// </param>
    public static string[] GetStringList(string key) {
        // Results follow the stored id order, newest profile first; missing values read as the
        // default.
        int[] ids = PlayerPrefsX.GetIntArray(PROFILE_IDS_KEY);
        string[] list = new string[ids.Length];
        for(int i = 0; i < ids.Length; ++i) {
            int id = ids[i];
            list[i] = GetStringForId(id, key);
        }
        
        return list;
    }
    
    /// <summary>
    /// Gets the integer for the specified id.
    /// </summary>
    /// <returns>
    /// The integer for id.
    /// </returns>
    /// <param name='id'>
    /// Identifier.
    /// </param>
    private static int GetIntForId(int id, string key) {
        return GetIntForId(id, key, 0);
    }
    
    /// <summary>
    /// Gets the integer for the specified id with a default value.
    /// </summary>
    /// <returns>
    /// The integer for id.
    /// </returns>
    /// <param name='id'>
    /// Identifier.
    /// </param>
    private static int GetIntForId(int id, string key, int defaultValue) {
        return PlayerPrefs.GetInt(ProcessedKeyForId(id, key), defaultValue);
    }
    
    /// <summary>
    /// Sets the int.
    /// </summary>
    /// <param name='key'>
    /// Key.
    /// </param>
    /// <param name='value'>
    /// Value.
    /// </param>
    public static void SetInt(string key, int value) {
        AddKeyToProfileArray(key);
        PlayerPrefs.SetInt(ProcessedKey(key), value);
    }
    
    /// <summary>
    /// Gets the int for the current profile.
    /// </summary>
    /// <returns>
    /// The int.
    /// </returns>
    /// <param name='key'>
    /// Key.
    /// </param>
    public static int GetInt(string key) {
        return GetInt(key, 0);
    }
    
    /// <summary>
    /// Gets the int for the current profile with a default value.
    /// </summary>
    /// <returns>
    /// The int.
    /// </returns>
    /// <param name='key'>
    /// Key.
    /// </param>
    /// <param name='defaultValue'>
    /// Default value.
    /// </param>
    public static int GetInt(string key, int defaultValue) {
        return PlayerPrefs.GetInt(ProcessedKey(key), defaultValue);
    }
    
    /// <summary>
    /// Gets a list of ints for all profiles.
    /// </summary>
    /// <returns>
    /// The int list.
    /// </returns>
    /// <param name='key'>
    /// Key.
    /// </param>
    public static int[] GetIntList(string key) {
        int[] ids = PlayerPrefsX.GetIntArray(PROFILE_IDS_KEY);
        int[] list = new int[ids.Length];
        for(int i = 0; i < ids.Length; ++i) {
            int id = ids[i];
            list[i] = GetIntForId(id, key);
        }
        
        return list;
    }
    
    /// <summary>
    /// Gets the float for the specified id.
    /// </summary>
    /// <returns>
    /// The float for id.
    /// </returns>
    /// <param name='id'>
    /// Identifier.
    /// </param>
    private static float GetFloatForId(int id, string key) {
        return GetFloatForId(id, key, 0);
    }
    
    /// <summary>
    /// Gets the float for the specified id with a default value.
    /// </summary>
    /// <returns>
    /// The float for id.
    /// </returns>
    /// <param name='id'>
    /// Identifier.
    /// </param>
    private static float GetFloatForId(int id, string key, float defaultValue) {
        return PlayerPrefs.GetFloat(ProcessedKeyForId(id, key), defaultValue);
    }
    
    /// <summary>
    /// Sets the float.
    /// </summary>
    /// <param name='key'>
    /// Key.
    /// </param>
    /// <param name='value'>
    /// Value.
    /// </param>
    public static void SetFloat(string key, float value) {
        AddKeyToProfileArray(key);
        PlayerPrefs.SetFloat(ProcessedKey(key), value);
    }
    
    /// <summary>
    /// Gets the float for the current profile.
    /// </summary>
    /// <returns>
    /// The float.
    /// </returns>
    /// <param name='key'>
    /// Key.
    /// </param>
    public static float GetFloat(string key) {
        return GetFloat(key, 0);
    }
    
    /// <summary>
    /// Gets the float for the current profile with a default value.
    /// </summary>
    /// <returns>
    /// The float.
    /// </returns>
    /// <param name='key'>
    /// Key.
    /// </param>
    /// <param name='defaultValue'>
    /// Default value.
    /// </param>
    public static float GetFloat(string key, float defaultValue) {
        return PlayerPrefs.GetFloat(ProcessedKey(key), defaultValue);
    }
    
    /// <summary>
    /// Gets a list of floats for all profiles.
    /// </summary>
    /// <returns>
    /// The float list.
    /// </returns>
    /// <param name='key'>
    /// Key.
    /// </param>
    public static float[] GetFloatList(string key) {
        int[] ids = PlayerPrefsX.GetIntArray(PROFILE_IDS_KEY);
        float[] list = new float[ids.Length];
        for(int i = 0; i < ids.Length; ++i) {
            int id = ids[i];
            list[i] = GetFloatForId(id, key);
        }
        
        return list;
    }
    
    /// <summary>
    /// Gets the bool for the specified id.
    /// </summary>
    /// <returns>
    /// The bool for id.
    /// </returns>
    /// <param name='id'>
    /// Identifier.
    /// </param>
    private static bool GetBoolForId(int id, string key) {
        return GetBoolForId(id, key, false);
    }
    
    /// <summary>
    /// Gets the bool for the specified id with a default value.
    /// </summary>
    /// <returns>
    /// The bool for id.
    /// </returns>
    /// <param name='id'>
    /// Identifier.
    /// </param>
    private static bool GetBoolForId(int id, string key, bool defaultValue) {
        // Bools are stored as 0/1 ints; any other stored int reads as false.
        return PlayerPrefs.GetInt(ProcessedKeyForId(id, key), defaultValue == false ? 0 : 1) == 1;
    }
    
    /// <summary>
    /// Sets the bool.
    /// </summary>
    /// <param name='key'>
    /// Key.
    /// </param>
    /// <param name='value'>
    /// Value.
    /// </param>
    public static void SetBool(string key, bool value) {
        AddKeyToProfileArray(key);
        PlayerPrefs.SetInt(ProcessedKey(key), value == false ? 0 : 1);
    }
    
    /// <summary>
    /// Gets the bool for the current profile.
    /// </summary>
    /// <returns>
    /// The bool.
    /// </returns>
    /// <param name='key'>
    /// Key.
    /// </param>
    public static bool GetBool(string key) {
        return GetBool(key, false);
    }
    
    /// <summary>
    /// Gets the bool for the current profile with a default value.
    /// </summary>
    /// <returns>
    /// The bool.
    /// </returns>
    /// <param name='key'>
    /// Key.
    /// </param>
    /// <param name='defaultValue'>
    /// Default value.
    /// </param>
    public static bool GetBool(string key, bool defaultValue) {
        return PlayerPrefs.GetInt(ProcessedKey(key), defaultValue == false ? 0 : 1) == 1;
    }
    
    /// <summary>
    /// Gets a list of bools for all profiles.
    /// </summary>
    /// <returns>
    /// The bool list.
    /// </returns>
    /// <param name='key'>
    /// Key.
    /// </param>
    public static bool[] GetBoolList(string key) {
        int[] ids = PlayerPrefsX.GetIntArray(PROFILE_IDS_KEY);
        bool[] list = new bool[ids.Length];
        for(int i = 0; i < ids.Length; ++i) {
            int id = ids[i];
            list[i] = GetBoolForId(id, key);
        }
        
        return list;
    }
    
    /// <summary>
    /// Gets the current identifier.
    /// </summary>
    /// <value>
    /// The identifier.
    /// </value>
    public static int Id {
        get {
            return instance.current;
        }
    }
    
    /// <summary>
    /// Gets the list of profile ids.
    /// </summary>
    /// <value>
    /// The ids list.
    /// </value>
    public static int[] IdsList {
        get {
            return PlayerPrefsX.GetIntArray(PROFILE_IDS_KEY);
        }
    }
    
    /// <summary>
    /// Delete the current profile. Impossible to restore.
    /// </summary>
    public static void Delete() {
        // No profile selected means nothing to delete.
        if(instance.current == -1) {
            return;
        }
        
        // delete all keys
        string[] keys = PlayerPrefsX.GetStringArray(PROFILE_KEYS_ARRAY_KEY + instance.current);
        foreach(string key in keys) {
            // Keys are built from the current id, so deletion must finish before the current
            // profile changes.
            PlayerPrefs.DeleteKey(ProcessedKey(key));
        }
        
        // delete array of keys
        PlayerPrefs.DeleteKey(PROFILE_KEYS_ARRAY_KEY + instance.current);
        
        // remove id from the ids array
        int[] ids = PlayerPrefsX.GetIntArray(PROFILE_IDS_KEY);
        
        // A current id missing from the list, as an older build saved it, leaves the list as it was.
        int[] newIds = new int[ids.Length];
        int index = 0;
        foreach(int i in ids) {
            if(i != instance.current) {
                newIds[index++] = i;
            }
        }
        System.Array.Resize(ref newIds, index);
        
        // When the last profile goes, the list key is removed so reads return an empty array.
        if(newIds.Length == 0) {
            PlayerPrefs.DeleteKey(PROFILE_IDS_KEY);
        } else {
            PlayerPrefsX.SetIntArray(PROFILE_IDS_KEY, newIds);
        }
        
        // if none, reset
        if(instance.current == instance.last) {
            instance.last = -1;
            instance.current = -1;
            PlayerPrefs.SetInt(CURRENT_PROFILE_KEY, -1);
        } else {
            Revert();
        }
    }
    
    /// <summary>
    /// Clear all profiles.
    /// </summary>
    public static void Clear() {
        // Wipes every PlayerPrefs key, including data outside profiles.
        PlayerPrefs.DeleteAll();
        instance.current = -1;
        instance.last = -1;
    }
    
    private static void AddKeyToProfileArray(string key) {
        // A key that already has a value is taken as registered, so each key appears once in the
        // list.
        if(PlayerPrefs.HasKey(ProcessedKey(key))) {
            return;
        }
        
        string[] keys = PlayerPrefsX.GetStringArray(PROFILE_KEYS_ARRAY_KEY + instance.current);
        
        string[] newKeys = new string[keys.Length + 1];
        
        keys.CopyTo(newKeys, 1);
        newKeys[0] = key;
        
        PlayerPrefsX.SetStringArray(
            PROFILE_KEYS_ARRAY_KEY + instance.current,
            newKeys
        );
    }
    
    /// <summary>
    /// Return to last profile
    /// </summary>
    public static void Revert() {
        PlayerPrefs.SetInt(CURRENT_PROFILE_KEY, instance.last);
        instance.current = instance.last;
    }
}
