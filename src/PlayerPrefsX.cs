/*
 * Stores vectors and arrays of bools, ints, floats and strings in PlayerPrefs by joining the
 * elements into one string under a single key, and reads them back by splitting that string. Bool,
 * int and float arrays use '|' as the separator, and string arrays use a chosen character that
 * defaults to '\n'. For an empty array the setters return false and write nothing. If
 * PlayerPrefs.SetString throws, they log the error and return false. The getters return an empty
 * array for a missing key, and the overloads that take a default value and size build a filled
 * array instead.
 */
using UnityEngine;
using System;
using System.Text;

public static class PlayerPrefsX {
    /// <summary>
    /// The vector is stored as a three-element float array, so it shares GetFloatArray's format and
    /// parsing.
    /// </summary>
    public static bool SetVector3(string key, Vector3 vector) {
        return PlayerPrefsX.SetFloatArray(key, new float[] { vector.x, vector.y, vector.z });
    }

    public static Vector3 GetVector3(string key) {
        float[] floatArray = PlayerPrefsX.GetFloatArray(key);

        // A missing key gives an empty array, and a shorter stored array gives fewer than three
        // values; both cases fall back to Vector3.zero.
        if(floatArray.Length < 3) return Vector3.zero;
        return new Vector3(floatArray[0], floatArray[1], floatArray[2]);
    }

    public static bool SetBoolArray(string key, params bool[] boolArray) {
        if(boolArray.Length == 0) return false;

        StringBuilder builder = new StringBuilder();
        // Every element except the last is followed by '|', and the last is appended alone, so
        // {true, false} becomes "True|False" with no trailing separator.
        for(int i = 0; i < boolArray.Length-1; i++) {
            builder.Append(boolArray[i]).Append("|");
        }
        builder.Append(boolArray[boolArray.Length-1]);
        try {
            PlayerPrefs.SetString(key, builder.ToString());
        }
        catch(Exception ex) {
            Debug.LogError(ex);
            return false;
        }

        return true;
    }

    public static bool[] GetBoolArray(string key) {
        if(PlayerPrefs.HasKey(key)) {
            // Convert.ToBoolean accepts the "True"/"False" text the setter writes, but a stored
            // value it cannot parse makes it throw.
            string[] values = PlayerPrefs.GetString(key).Split('|');
            bool[] boolArray = new bool[values.Length];
            for(int i = 0; i < values.Length; i++) {
                boolArray[i] = Convert.ToBoolean(values[i]);
            }

            return boolArray;
        }

        return new bool[0];
    }

    /// <summary>
    /// The default is used only when the key is absent; a stored array comes back at its own
    /// length, which can differ from defaultSize.
    /// </summary>
    public static bool[] GetBoolArray(string key, bool defaultValue, int defaultSize) {
        if(PlayerPrefs.HasKey(key)) {
            return GetBoolArray(key);
        }

        bool[] boolArray = new bool[defaultSize];
        for(int i = 0; i < defaultSize; i++) {
            boolArray[i] = defaultValue;
        }
        return boolArray;
    }

    public static bool SetIntArray(string key, params int[] intArray) {
        if(intArray.Length == 0) return false;

        StringBuilder builder = new StringBuilder();
        for(int i = 0; i < intArray.Length-1; i++) {
            builder.Append(intArray[i]).Append("|");
        }
        builder.Append(intArray[intArray.Length-1]);
        try {
            PlayerPrefs.SetString(key, builder.ToString());
        }
        catch(Exception ex) {
            Debug.LogError(ex);
            return false;
        }

        return true;
    }

    public static int[] GetIntArray(string key) {
        if(PlayerPrefs.HasKey(key)) {
            string[] values = PlayerPrefs.GetString(key).Split('|');
            int[] intArray = new int[values.Length];
            for(int i = 0; i < values.Length; i++) {
                intArray[i] = Convert.ToInt32(values[i]);
            }

            return intArray;
        }

        return new int[0];
    }

    public static int[] GetIntArray(string key, int defaultValue, int defaultSize) {
        if(PlayerPrefs.HasKey(key)) {
            return GetIntArray(key);
        }

        int[] intArray = new int[defaultSize];
        for(int i = 0; i < defaultSize; i++) {
            intArray[i] = defaultValue;
        }
        return intArray;
    }

    public static bool SetFloatArray(string key, params float[] floatArray) {
        if(floatArray.Length == 0) return false;

        StringBuilder builder = new StringBuilder();
        // Floats are written through StringBuilder.Append and read back with Convert.ToSingle, and
        // both use the current culture's number format.
        for(int i = 0; i < floatArray.Length-1; i++) {
            builder.Append(floatArray[i]).Append("|");
        }
        builder.Append(floatArray[floatArray.Length-1]);
        try {
            PlayerPrefs.SetString(key, builder.ToString());
        }
        catch(Exception ex) {
            Debug.LogError(ex);
            return false;
        }

        return true;
    }

    public static float[] GetFloatArray(string key) {
        if(PlayerPrefs.HasKey(key)) {
            string[] values = PlayerPrefs.GetString(key).Split('|');
            float[] floatArray = new float[values.Length];
            for(int i = 0; i < values.Length; i++) {
                floatArray[i] = Convert.ToSingle(values[i]);
            }

            return floatArray;
        }

        return new float[0];
    }

    public static float[] GetFloatArray(string key, float defaultValue, int defaultSize) {
        if(PlayerPrefs.HasKey(key)) {
            return GetFloatArray(key);
        }

        float[] floatArray = new float[defaultSize];
        for(int i = 0; i < defaultSize; i++) {
            floatArray[i] = defaultValue;
        }
        return floatArray;
    }

    /// <summary>
    /// string.Join keeps empty elements, but an element that contains the separator comes back as
    /// extra elements when it is split on read.
    /// </summary>
    public static bool SetStringArray(string key, char separator, params string[] stringArray) {
        if(stringArray.Length == 0) return false;
        try {
            PlayerPrefs.SetString(key, string.Join(separator.ToString(), stringArray));
        }
        catch(Exception ex) {
            Debug.LogError(ex);
            return false;
        }
        return true;
    }

    public static bool SetStringArray(string key, params string[] stringArray) {
        // Uses '\n', the separator that the overloads of GetStringArray without a separator
        // argument split on.
        if(!SetStringArray(key, '\n', stringArray)) return false;
        return true;
    }

    public static string[] GetStringArray(string key, char separator) {
        if(PlayerPrefs.HasKey(key)) {
            return PlayerPrefs.GetString(key).Split(separator);
        }

        return new string[0];
    }

    public static string[] GetStringArray(string key) {
        if(PlayerPrefs.HasKey(key)) {
            return PlayerPrefs.GetString(key).Split('\n');
        }

        return new string[0];
    }

    /// <summary>
    /// Unlike the bool, int and float overloads, this reads the string directly instead of calling
    /// the shorter getter, with the same result.
    /// </summary>
    public static string[] GetStringArray(string key, char separator, string defaultValue, int defaultSize) {
        if(PlayerPrefs.HasKey(key)) {
            return PlayerPrefs.GetString(key).Split(separator);
        }

        string[] stringArray = new string[defaultSize];
        for(int i = 0; i < defaultSize; i++) {
            stringArray[i] = defaultValue;
        }
        return stringArray;
    }

    /// <summary>
    /// Uses '\n' so it pairs with the setter that has no separator argument.
    /// </summary>
    public static string[] GetStringArray(string key, string defaultValue, int defaultSize) {
        return GetStringArray(key, '\n', defaultValue, defaultSize);
    }
}
