/*
 * Checks the storage rules under Profile and PlayerPrefsX on an empty Test screen. These are:
 * values kept apart per profile, the id list through Create, Delete, Revert and Clear, and arrays
 * with their defaults. Game.NewScreen clears the profile data first, so every test starts with no
 * profiles.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The rules jobs 4 to 7 rest on: Profile's ids and per-profile values, and PlayerPrefsX arrays.</summary>
public class ProfileRulesTest {
	[Fact]
	public void EachProfileKeepsItsOwnValues() {
		Game.NewScreen("Test");
		Profile.Create();
		Profile.SetInt("Score", 5);
		Profile.SetFloat("Time", 1.5f);
		Profile.SetBool("Done", true);
		// The second profile becomes current, so its reads fall back to the given default 7 or to
		// false.
		Profile.Create();
		Assert.Equal(7, Profile.GetInt("Score", 7));
		Assert.False(Profile.GetBool("Done"));
		Profile.SetInt("Score", 2);
		// List getters give one entry per profile, newest first. Profile 1 never set Time, so its
		// entry is 0.
		Assert.Equal(new[] { 2, 5 }, Profile.GetIntList("Score"));
		Assert.Equal(new[] { 0, 1.5f }, Profile.GetFloatList("Time"));
		Assert.Equal(new[] { false, true }, Profile.GetBoolList("Done"));
		Profile.Switch(0);
		Assert.Equal(5, Profile.GetInt("Score"));
	}

	[Fact]
	public void IdsFollowCreateDeleteRevertAndClear() {
		Game.NewScreen("Test");
		Profile.Create();
		Profile.Create();
		Profile.Create();
		Profile.SetInt("Score", 9);
		// Ids are handed out 0, 1, 2 and listed newest first.
		Assert.Equal(new[] { 2, 1, 0 }, Profile.IdsList);
		// Deleting current id 2 makes id 1 current, and the stored Profile.Current follows it.
		Profile.Delete();
		Assert.Equal(new[] { 1, 0 }, Profile.IdsList);
		Assert.Equal(1, Profile.Id);
		Assert.Equal(Profile.Id, PlayerPrefs.GetInt("Profile.Current"));
		Profile.Create();
		// The new profile gets id 2 again, one above the highest listed id 1. The deleted
		// profile's Score of 9 does not come back.
		Assert.Equal(2, Profile.Id);
		Assert.Equal(0, Profile.GetInt("Score"));
		Profile.Revert();
		Assert.Equal(1, Profile.Id);
		Assert.Equal(Profile.Id, PlayerPrefs.GetInt("Profile.Current"));
		// After Revert, deleting profile 1 leaves no current profile (-1). The next Delete, with
		// none current, ends with ids 2 and 0.
		Profile.Delete();
		Assert.Equal(-1, Profile.Id);
		Assert.Equal(Profile.Id, PlayerPrefs.GetInt("Profile.Current"));
		Profile.Delete();
		Assert.Equal(new[] { 2, 0 }, Profile.IdsList);
		Profile.Create();
		// 3 is one above the highest listed id, 2.
		Assert.Equal(new[] { 3, 2, 0 }, Profile.IdsList);
		PlayerPrefs.SetInt("Other", 1);
		// Clear also removes keys Profile never wrote, such as Other. After it, ids start again
		// from 0.
		Profile.Clear();
		Assert.Equal(-1, Profile.Id);
		Assert.False(PlayerPrefs.HasKey("Other"));
		Profile.Create();
		Assert.Equal(new[] { 0 }, Profile.IdsList);

		// A restart on a stored current id that the list no longer holds, as an older build left it.
		PlayerPrefs.SetInt("Profile.Current", 5);
		// Clearing the private static _instance makes Profile load again from PlayerPrefs, as on a
		// restart. A stored current id of 5 that is not in the list then leaves no current
		// profile.
		typeof(Profile).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Profile.Delete();
		Assert.Equal(new[] { 0 }, Profile.IdsList);
		Assert.Equal(-1, Profile.Id);
	}

	[Fact]
	public void ArraysRoundTripOrGiveTheirDefaults() {
		Game.NewScreen("Test");
		// Each setter takes its values as params. The string form with ';' uses that character as
		// its separator, and values with spaces or empty values round-trip.
		PlayerPrefsX.SetIntArray("Ints", 3, -1);
		PlayerPrefsX.SetFloatArray("Floats", 0.25f, -2);
		PlayerPrefsX.SetBoolArray("Bools", true, false);
		PlayerPrefsX.SetStringArray("Strings", "a b", "", "c");
		PlayerPrefsX.SetStringArray("Names", ';', "x", "y");
		// With the key present, the default 7 and length 1 are ignored.
		Assert.Equal(new[] { 3, -1 }, PlayerPrefsX.GetIntArray("Ints", 7, 1));
		Assert.Equal(new[] { 0.25f, -2 }, PlayerPrefsX.GetFloatArray("Floats"));
		Assert.Equal(new[] { true, false }, PlayerPrefsX.GetBoolArray("Bools", true, 5));
		Assert.Equal(new[] { "a b", "", "c" }, PlayerPrefsX.GetStringArray("Strings"));
		Assert.Equal(new[] { "x", "y" }, PlayerPrefsX.GetStringArray("Names", ';'));

		// Setting no values returns false and keeps the stored array.
		Assert.False(PlayerPrefsX.SetIntArray("Ints"));
		Assert.Equal(new[] { 3, -1 }, PlayerPrefsX.GetIntArray("Ints"));
		// For a missing key a getter gives an empty array, or length copies of the default when
		// one is given. Reading does not create the key.
		Assert.Empty(PlayerPrefsX.GetFloatArray("None"));
		Assert.Equal(new[] { 7, 7 }, PlayerPrefsX.GetIntArray("None", 7, 2));
		Assert.Equal(new[] { 0.5f }, PlayerPrefsX.GetFloatArray("None", 0.5f, 1));
		Assert.Equal(new[] { true, true }, PlayerPrefsX.GetBoolArray("None", true, 2));
		Assert.Equal(new[] { "-" }, PlayerPrefsX.GetStringArray("None", "-", 1));
		Assert.False(PlayerPrefs.HasKey("None"));
	}
}
