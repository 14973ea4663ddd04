/*
 * Tests the pause menu by sending Escape keys and clicks through SceneTest.Run, then reading group
 * positions, pause flags, Time.timeScale and the cursor state. Each test starts on a scene newly
 * built by the base constructor. Waits of about 2 s let the sliding groups settle, and resting
 * positions are mostly checked within small ranges.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest {
	/// <summary>
	/// Each property looks its object up again on every read, so it always finds the object in the
	/// current test's scene.
	/// </summary>
	MenuBG bg => Script<MenuBG>("MenuBG");
	MenuGroup main => Script<MenuGroup>("MainGroup");
	SettingsGroup sett => Script<SettingsGroup>("SettingsGroup");
	GUITexture cursor => Script<GUITexture>("Cursor");

	[Fact]
	public void EscapePausesAndEscapeAgainResumes () {
		Run("key Escape", "wait 2");
		Assert.Equal(0.5f, bg.pos);
		Assert.InRange(bg.transform.position.x, 0.49f, 0.51f);
		Assert.InRange(main.groupPos, 0, 5);
		GUITexture quit = Script<GUITexture>("MainGroup/Quit");
		// The Quit button's y must follow the group's position to within 0.1.
		Assert.InRange(quit.pixelInset.y - main.groupPos, -0.1f, 0.1f);
		// Each button's x is its y times angle plus offset, to 3 decimals, so the buttons lie
		// along a slanted line.
		Assert.Equal(quit.pixelInset.y * main.angle + main.offset, quit.pixelInset.x, 3);
		Assert.Equal(0, Time.timeScale);
		Assert.True(cursor.enabled);
		Assert.False(Screen.lockCursor);

		Run("key Escape", "wait 2");
		Assert.Equal(1, bg.pos);
		Assert.Equal(600, main.groupPos);
		Assert.False(main.paused || bg.paused);
		Assert.Equal(1, Time.timeScale);
		Assert.False(cursor.enabled);
		Assert.True(Screen.lockCursor);
	}

	[Fact]
	public void EscapeWithinASecondOfTheLastIsIgnored () {
		// The second Escape comes 0.5 s after the first, so it must be dropped and the game stays
		// paused.
		Run("key Escape", "wait 0.5", "key Escape", "wait 2");
		Assert.True(main.paused && bg.paused);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void SettingsComeInAndBackReturnsToTheMainGroup () {
		Run("key Escape", "wait 2", "click MainGroup/Settings", "wait 2");
		// Opening settings slides the main group out to between -600 and -595 while the settings
		// group comes to rest near 0.
		Assert.InRange(main.groupPos, -600, -595);
		Assert.InRange(sett.groupPos, 0, 5);
		Assert.InRange(Script<GUITexture>("SettingsGroup/Back").pixelInset.y - sett.groupPos, -0.1f, 0.1f);
		// Escape while settings are open keeps the game paused and leaves settings in place.
		Run("key Escape", "wait 2");
		Assert.True(main.paused && bg.paused);
		Assert.InRange(sett.groupPos, 0, 5);

		Run("click SettingsGroup/Back", "wait 2");
		Assert.InRange(main.groupPos, 0, 5);
		Assert.InRange(sett.groupPos, -600, -595);
		Run("key Escape", "wait 2");
		Assert.Equal(1, Time.timeScale);
		// After resuming, the settings group rests at 600, the same as the main group in the first
		// test.
		Assert.Equal(600, sett.groupPos);
	}

	[Fact]
	public void QuitSlidesTheMenuOutHidesThePanelAndQuits () {
		// After 1.1 s the menu is away and the panel is headed for -800, but Engine.quit only
		// turns true after a further 2 s.
		Run("key Escape", "wait 2", "click MainGroup/Quit", "wait 1.1");
		Assert.Equal(1, bg.pos);
		Assert.Equal(600, main.groupPos);
		Assert.Equal(-800, Script<ResizeToFit1>("Fade").newPos);
		Assert.False(Engine.quit);
		Run("wait 2");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void FadePanelSlidesAwayAfterASecondAndFitsTheWindow () {
		ResizeToFit1 fade = Script<ResizeToFit1>("Fade");
		// The panel's target stays 0 at 0.9 s and is 2000 by 1.1 s, so the slide starts at about
		// one second.
		Run("wait 0.9");
		Assert.Equal(0, fade.newPos);
		Run("wait 0.2");
		Assert.Equal(2000, fade.newPos);
		Engine.SetWindow(1000, 500);
		// A single 0.1 s wait after resizing to 1000 by 500 must already give the 3000 by 650
		// inset.
		Run("wait 0.1");
		Rect inset = Script<GUITexture>("Fade").pixelInset;
		Assert.Equal(new[] { 3000f, 650 }, new[] { inset.width, inset.height });
	}

	[Fact]
	public void GameOverHidesContinueShowsTheMenuAndIgnoresEscape () {
		// With gameOver set, the Continue button is gone and the menu shows paused without any
		// key.
		Run("set ResumeMenu gameOver true", "wait 2");
		Assert.Null(GameObject.Find("MainGroup/Continue"));
		Assert.InRange(main.groupPos, 0, 5);
		Assert.True(main.paused && bg.paused);
		Assert.Equal(0, Time.timeScale);
		Assert.True(cursor.enabled);
		Assert.False(Screen.lockCursor);
		// Escape no longer closes the menu: bg.pos stays at 0.5.
		Run("key Escape", "wait 2");
		Assert.True(main.paused && bg.paused);
		Assert.Equal(0.5f, bg.pos);
	}
}
