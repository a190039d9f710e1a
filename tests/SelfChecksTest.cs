/*
 * Runs each of the game's self-check components for one frame on a fresh Test screen, then looks
 * for its OK lines and for the absence of any FAIL line in the console text.
 */
using UnityEngine;
using Xunit;

/// <summary>Job 21: the game's own self-checks run as components and log no FAIL line.</summary>
public class SelfChecksTest {
	/// <summary>
	/// Only output written during that single frame is captured, so each check must finish in its
	/// first frame.
	/// </summary>
	static string RunComponent<T>() where T : MonoBehaviour, new() {
		Game.NewScreen("Test");
		new GameObject("Test").AddComponent<T>();
		return Game.Log(() => Player.Frame(0.1f));
	}

	[Fact]
	public void ProfileTestLogsNoFailure() {
		string log = RunComponent<ProfileTest>();
		Assert.Contains("OK: Profile Name is Berta", log);
		Assert.DoesNotContain("FAIL:", log);
	}

	[Fact]
	public void ScalesTestLogsNoFailure() {
		string log = RunComponent<ScalesTest>();
		Assert.Contains("OK: roman 12 is XII", log);
		Assert.DoesNotContain("FAIL:", log);
	}

	[Fact]
	public void OptionsTestLoadsDifficultyTwo() {
		string log = RunComponent<OptionsTest>();
		// Both lines must appear, one with 15 and one with 10.
		Assert.Contains("Min Hits: 15", log);
		Assert.Contains("Min Hits: 10", log);
		Assert.DoesNotContain("FAIL:", log);
	}
}
