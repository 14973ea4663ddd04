/*
 * Drives the scene's watchers, a security camera, an explorer robot and an offroader, through
 * typed commands, and checks their motion and cone sizes. A sighting is read through
 * ResumeMenu.gameOver, fetched afresh on each read. RunUntil steps about one 60th of a second at a
 * time, for events whose exact frame is not fixed.
 */
using UnityEngine;
using Xunit;

public class WatcherTests : SceneTest {
	bool gameOver => Script<ResumeMenu>("ResumeMenu").gameOver;

	[Fact]
	public void SecurityCameraSweepsSizesItsConeAndEndsTheGameOnSight () {
		Run("wait 3");
		// After 3 s, PingPong(6, 100) gives 6 degrees, so the sweep runs at 2 degrees a second
		// between 0 and 100.
		Quaternion roll = Quaternion.Euler(0, 0, Mathf.PingPong(3 * 2, 100));
		Assert.Equal(roll.z, GameObject.Find("SecurityCamera").transform.localRotation.z, 4);
		// The glass looks down from 4.5 above the floor.
		Transform cone = GameObject.Find("SecurityCamera/Cone").transform;
		// Cone height is 4.5 / 2.6, about 1.731; width is that over 6.25, about 0.277; depth is
		// that times -7.3, about -12.64.
		Assert.Equal(4.5f / 2.6f, cone.localScale.y, 3);
		Assert.Equal(cone.localScale.y / 6.25f, cone.localScale.x, 4);
		Assert.Equal(cone.localScale.y * -7.3f, cone.localPosition.z, 3);
		Assert.False(gameOver);
		// Moving the player into the sweep ends the game within 1 s and removes Continue from the
		// menu.
		Run("move Player 27 1 -17", "wait 1");
		Assert.True(gameOver);
		Assert.Null(GameObject.Find("MainGroup/Continue"));
	}

	[Fact]
	public void SecurityCameraSeesThePlayerBelowItInTheOpen () {
		Run("move SecurityMount 0 4.5 -30", "wait 1");
		Assert.True(gameOver);
	}

	[Fact]
	public void ExplorerDetoursToTheEndWaitsThereAndDrivesBackToItsStart () {
		robot_explorer robot = Script<robot_explorer>("Explorer");
		Run("wait 1");
		// After 1 s the robot is still heading for its middle point.
		Assert.Equal(robot.middlePos, robot.target);
		// Waits up to 15 s, 900 steps, for the return to be queued, by which time the robot must
		// be within 3 units of the end.
		Assert.True(RunUntil(() => robot.getBackQueue, 15));
		Assert.InRange(Vector3.Distance(robot.transform.position, robot.endPos), 0, 3);
		Assert.Equal(robot.endPos, robot.target);
		// It waits at the end for about 5 s: not yet turned back at 4.5 s, turned back by 5.5 s.
		Run("wait 4.5");
		Assert.False(robot.getBack);
		Run("wait 1");
		Assert.True(robot.getBack);
		// Reload on the way back sends it to the end again, to wait there its 5 s anew.
		Run("button Reload", "wait 4.5");
		Assert.False(robot.getBack);
		Assert.True(RunUntil(() => robot.stop, 25));
		// The tolerance adds one step's travel, speed over 60, to 0.2, since RunUntil can stop one
		// step late.
		Assert.InRange(Vector3.Distance(robot.transform.position, robot.startPos), 0, 0.2f + robot.rigidbody.velocity.magnitude / 60);
	}

	[Fact]
	public void ExplorerBeamSpotsThePlayerUntilReload () {
		Run("move Player -23 1 -15", "wait 2");
		Assert.True(Script<robot_explorer>("Explorer").playerSeen);
		Assert.Contains("I have seen you, Player!", Engine.shown);
		// Reload with the player moved away must clear the shown text within 0.1 s.
		Run("move Player 0 1 -30", "button Reload", "wait 0.1");
		Assert.Empty(Engine.shown);
	}

	[Fact]
	public void OffroaderLoopsItsWaypointsPausingToTurnAtEach () {
		robot_offroader robot = Script<robot_offroader>("Offroader");
		// The first turning pause must come within 10 s, 600 steps, near waypoint 0 with waypoint
		// 1 as the new target.
		Assert.True(RunUntil(() => robot.rotationPause, 10));
		Assert.InRange(Vector3.Distance(robot.transform.position, robot.pos[0]), 0, 0.3f);
		Assert.Equal(robot.pos[1], robot.target);
		// The pause at a waypoint lasts between 0.9 and 1.1 s.
		Run("wait 0.9");
		Assert.True(robot.rotationPause);
		Run("wait 0.2");
		Assert.False(robot.rotationPause);
		// Later legs run at full speed too: 15 units at 3 a second.
		Assert.True(RunUntil(() => robot.posNum == 2, 6));
		// A waypoint reached within a second of the last turn still gets its whole turn.
		Run("wait 1.1", "move Offroader 1 1 5");
		Assert.True(RunUntil(() => robot.posNum == 3, 1));
		Run("wait 0.9");
		Assert.True(robot.rotationPause);
		// A full loop ends at waypoint 0 again, pausing to turn there.
		Assert.True(RunUntil(() => robot.posNum == 0, 120));
		Assert.Equal(robot.pos[0], robot.target);
		Assert.True(robot.rotationPause);
	}

	[Fact]
	public void OffroaderConeFollowsItsCameraRay () {
		Transform cone = GameObject.Find("OffroaderCamera/Cone").transform, eye = GameObject.Find("OffroaderCamera").transform;
		Run("wait 0.1");
		// At rest the cone is 0.16 high and offset -1.2 along x.
		Assert.Equal(0.16f, cone.localScale.y);
		Assert.Equal(-1.2f, cone.localPosition.x);
		// Facing the east wall, whose inner side stands at x 30.
		Run("move Offroader 20 1 -10", "wait 0.1");
		// With the eye at, say, x 20 the height is (30 - 20) / 125 = 0.08, its width 0.25 and its
		// offset -0.6.
		Assert.Equal((30 - eye.position.x) / 125, cone.localScale.y, 3);
		Assert.Equal(cone.localScale.y * 3.125f, cone.localScale.x, 4);
		Assert.Equal(cone.localScale.y * -7.5f, cone.localPosition.x, 4);
	}

	[Fact]
	public void OffroaderEndsTheGameWhenThePlayerStaysInView () {
		// 0.02 s in view is not yet enough; another 0.1 s is.
		Run("wait 0.1", "move Player 5 1 -10", "wait 0.02");
		Assert.False(gameOver);
		Run("wait 0.1");
		Assert.True(gameOver);
	}

	[Fact]
	public void OffroaderDoesNotSeeThePlayerBehindAWall () {
		Run("wait 0.1", "move Player 33 1 -10", "wait 1");
		// The player counts as rendered from the offroader's camera yet the game goes on, so a
		// sighting needs more than that test.
		Assert.True(RendererHelpers.js.IsRenderedFrom(Script<Renderer>("Player"), Script<Camera>("OffroaderCamera")));
		Assert.False(gameOver);
	}
}
