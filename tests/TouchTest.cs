/*
 * Tests how touches reach buttons and the ordered chain of touch processors, and checks Roman
 * numeral conversion. Recorder and the Recording processors append to one shared static list,
 * which Calls() reads and then clears, so each assertion sees only what happened since the last
 * read. Each test first drains the list to drop anything the new screen caused.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Job 20 (touches to buttons), and the rules it rests on: processor priority, Block, and RomanDigits.</summary>
public class TouchTest {
	static readonly List<string> calls = new List<string>();

	class Recorder : MonoBehaviour {
		void OnTouchEnter() { calls.Add("enter"); }
		void OnTap() { calls.Add("tap"); }
		void OnTouchExit() { calls.Add("exit"); }
		void Go() { calls.Add("go"); }
	}

	class Recording : TouchProcessor {
		/// <summary>
		/// Returning false lets the controller go on to the next processor, so the recorded names
		/// show the full running order.
		/// </summary>
		public override bool ProcessTouch(int fingerId, Vector2 position, Vector2 deltaPosition, TouchPhase phase) {
			calls.Add(GetType().Name);
			return false;
		}
	}

	class First : Recording { }
	class Second : Recording { }
	class Third : Recording { }
	class Fourth : Recording { }
	class Last : Recording { }

	static string Calls() {
		string called = string.Join(" ", calls);
		calls.Clear();
		return called;
	}

	[Fact]
	public void ButtonsGetMouseAndFingerTouchesUnlessPaused() {
		Game.NewScreen("MainMenu");
		Calls();
		Recorder target = Game.Button<Recorder>(-2, 0);
		SendMessageButton send = Game.Button<SendMessageButton>(2, 0);
		send.target = target.gameObject;
		send.message = "Go";
		Player.Frame(0.1f);
		Game.Tap(target);
		Game.Tap(send);
		// With time stopped, this tap on target records nothing, so only one enter tap exit
		// appears.
		Time.timeScale = 0;
		Game.Tap(target);
		Time.timeScale = 1;
		Assert.Equal("enter tap exit go", Calls());

		// On Android the mouse is ignored and a finger that slides off the button leaves it.
		Application.platform = RuntimePlatform.Android;
		Game.Tap(send);
		Player.Touch(4, Camera.main.WorldToScreenPoint(target.transform.position), TouchPhase.Began);
		Player.Frame(0.1f);
		Player.Touch(4, Vector2.zero, TouchPhase.Moved);
		Player.Frame(0.1f);
		Assert.Equal("enter tap exit", Calls());
	}

	[Fact]
	public void ProcessorsRunByPriorityInTheOrderAddedUntilOneBlocks() {
		Game.NewScreen("MainMenu");
		Calls();
		new GameObject("Block").AddComponent<BlockButton>();
		TouchController.AddTouchProcessor(int.MaxValue, typeof(Last));
		TouchController.AddTouchProcessor(2, typeof(Second));
		TouchController.AddTouchProcessor(1, typeof(First));
		TouchController.AddTouchProcessor(2, typeof(Third));
		// A processor already added keeps its first priority.
		TouchController.AddTouchProcessor(0, typeof(Third));
		Player.Frame(0.1f);
		// Last has the highest priority but stays missing while BackGroundBlocking is registered;
		// removing it below lets Last run.
		Assert.Equal("First Second Third", Calls());
		TouchController.RemoveTouchProcessor(typeof(Second));
		TouchController.RemoveTouchProcessor(typeof(BackGroundBlocking));
		// Fourth shares priority 2 with Third and is added later, so it runs after Third.
		TouchController.AddTouchProcessor(2, typeof(Fourth));
		Player.Frame(0.1f);
		Assert.Equal("First Third Fourth Last", Calls());
	}

	static string Roman(int number) {
		// FromInt is looked up by name in Staff's assembly and, being static, is invoked with a
		// null target.
		return (string)typeof(Staff).Assembly.GetType("RomanDigits").GetMethod("FromInt").Invoke(null, new object[] { number });
	}

	[Fact]
	public void RomanDigitsBeyondTwelve() {
		Assert.Equal("XL", Roman(40));
		Assert.Equal("CDXLIV", Roman(444));
		Assert.Equal("MCMXCIV", Roman(1994));
		Assert.Equal("MMMDCCCLXXXVIII", Roman(3888));
		Assert.Equal("", Roman(0));
	}
}
