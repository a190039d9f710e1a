using UnityEngine;

public class ProfileStrings {
	
	/// <summary>
	/// AudioButton and AudioMenuButton write this same key as a literal.
	/// </summary>
	public const string CURRENT_BGS = "Current.Bgs";
}
