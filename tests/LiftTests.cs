/*
 * xUnit facts that drive the built scene with typed commands, then check door positions, script
 * fields, the loaded level and console output after timed waits. The door checks rest on Build's
 * layout: doors at the lift's x ± 0.5, pushed one unit out by newPos1 = -1 and newPos2 = 1.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class LiftTests : SceneTest {
	static float X (string path) => GameObject.Find(path).transform.position.x;

	[Fact]
	public void LiftButtonOpensTheDoorsRightAtHalfSpeedAndTheyCloseAfterFiveSeconds () {
		Run("use LiftButton", "wait 2");
		// After 2 s the left door is fully out at 48.5 while the right one is still short of 51.5.
		Assert.Equal(49.5f - 1, X("Lift/Left"), 2);
		Assert.InRange(X("Lift/Right"), 50.5f + 0.95f, 50.5f + 0.99f);
		Run("wait 6");
		Assert.Equal(49.5f, X("Lift/Left"), 2);
		Assert.Equal(50.5f, X("Lift/Right"), 2);
		// Reopened soon after closing, they again stay open for 5 s.
		Run("use LiftButton", "wait 4.9");
		Assert.True(Script<vytah1>("Lift").open);
	}

	[Fact]
	public void OpenSlowLiftClosesOnlyAfterTenSeconds () {
		Run("set SlowLift open true", "wait 9.5");
		Assert.Equal(69.5f - 1, X("SlowLift/Left"), 2);
		Run("wait 1");
		Assert.False(Script<vytahOpen>("SlowLift").open);
		Run("set SlowLift open true", "wait 9.9");
		Assert.True(Script<vytahOpen>("SlowLift").open);
	}

	[Fact]
	public void AiOpensItsLiftForGoodAndIsGone () {
		Run("use Ai");
		Assert.Null(GameObject.Find("Ai"));
		Run("wait 15");
		Assert.Equal(59.5f - 1, X("AiLift/Left"), 2);
		Assert.Equal(60.5f + 1, X("AiLift/Right"), 2);
	}

	[Fact]
	public void LiftExitClosesHidesAndLoadsLevel3WithTimeRunningEvenWhenPaused () {
		Run("use LiftButton", "key Escape", "wait 2", "use LiftExit3");
		Assert.False(Script<vytah1>("Lift").open);
		Run("wait 1.1");
		Assert.Equal(-800, Script<ResizeToFit1>("Fade").newPos);
		// With the 1.1 s above, the level loads between 4.9 and 5.1 s after the exit is used.
		Run("wait 3.8");
		Assert.Null(Engine.level);
		Run("wait 0.2");
		Assert.Equal("Level3", Engine.level);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void EndExitClosesTheAiLiftHidesAfterThreeSecondsAndLoadsEndAfterSix () {
		Run("use Ai", "use LiftExitEnd");
		Assert.False(Script<vytahOpen1>("AiLift").open);
		// Fade's target moves from 2000 to -800 between 2.9 and 3.1 s, and the level loads between
		// 5.9 and 6.1 s.
		Run("wait 2.9");
		Assert.Equal(2000, Script<ResizeToFit1>("Fade").newPos);
		Run("wait 0.2");
		Assert.Equal(-800, Script<ResizeToFit1>("Fade").newPos);
		Run("wait 2.8");
		Assert.Null(Engine.level);
		Run("wait 0.2");
		Assert.Equal("End", Engine.level);
	}

	[Fact]
	public void LeverTurnsRaisesItsLiftAndLoadsLevel2Once () {
		Run("use Lever", "wait 4.9");
		Quaternion turned = GameObject.Find("Lever").transform.rotation;
		Assert.Equal(new[] { 0.5f, 0.5f, -0.5f, -0.5f }, new[] { turned.x, turned.y, turned.z, turned.w }, (a, b) => Math.Abs(a - b) < 0.001f);
		Assert.InRange(GameObject.Find("LeverLift").transform.position.y, 19.9f, 20);
		Assert.Null(Engine.level);
		// Output is caught for just this second, so a repeated load of Level2 would show as a
		// second line.
		TextWriter screen = Console.Out;
		StringWriter written = new StringWriter();
		Console.SetOut(written);
		Run("wait 1");
		Console.SetOut(screen);
		Assert.Equal("Loaded level Level2" + Environment.NewLine, written.ToString());
	}

	[Fact]
	public void LaserLeverRemovesTheLaserAtOnceAndEasesTheLever () {
		Run("use LaserLever");
		Assert.Null(GameObject.Find("Laser"));
		Run("wait 3");
		Assert.Equal(-0.6f, GameObject.Find("LaserLever").transform.rotation.x, 3);
	}

	[Fact]
	public void ShaftDoorSlidesOpenAndBack () {
		Run("set Shaft closed false", "wait 2");
		// Shaft is a root object, so its local x is its world x: 100 plus openPoint 3.
		Assert.Equal(100 + 3, GameObject.Find("Shaft").transform.localPosition.x, 3);
		Run("set Shaft closed true", "wait 2");
		Assert.Equal(100, GameObject.Find("Shaft").transform.localPosition.x, 3);
	}

	[Fact]
	public void EntryLiftWaitsHalfASecondThenRises () {
		Transform lift = GameObject.Find("EntryLift").transform;
		Run("wait 0.45");
		// 0.45 s is 27 frames, and the lift has not moved yet.
		Assert.Equal(0, lift.position.y);
		Run("wait 1");
		Assert.InRange(lift.position.y, 1, 19);
	}

	[Fact]
	public void FollowerStandsOnItsPoint () {
		// The first wait lets the scripts start; 'wait 0.02' then rounds to one frame, in which
		// the follower reaches the point.
		Run("wait 0.1", "move FollowPoint 1 2 3", "wait 0.02");
		Assert.Equal("(1.00, 2.00, 3.00)", GameObject.Find("Follower").transform.position.ToString());
	}
}
