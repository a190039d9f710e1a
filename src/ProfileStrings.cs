/*
 * Profile key under which both music buttons store the current background music option.
 */
using UnityEngine;

public class ProfileStrings {
	
	public const string CURRENT_BGS = "Current.Bgs";
}
