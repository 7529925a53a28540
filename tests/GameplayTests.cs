/*
 * Plays each feature of the game through its scenes. Every test loads a scene with Play.Start,
 * which resets the shared Globals and PlayerPrefs. It then feeds typed commands such as "key c",
 * "touch x y", "axis Vertical -1" and "wait 1.6" through Play.Run, and asserts on scene names,
 * found objects, sprite names and saved prefs. Time, Input, PlayerPrefs and the scene are all
 * static state, so a test is isolated only by Play.Start and the tests run one at a time.
 * Application.LoadLevel only queues a scene for the end of a frame, so after a menu key the tests
 * wait 1.6 s before checking the scene.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One short test for each thing the game does, played through the example's scenes.</summary>
public class GameplayTests
{
	[Fact]
	public void TitleButtonsLoadTheirScenesByKeyOrTouch()
	{
		Play.Start("IntroFlapFlap");
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try { Play.Run("key w", "wait 1.6"); }
		finally { Console.SetOut(console); }
		Assert.Contains("OpenURL http://www.studio.example", output.ToString());
		// The screen is 1136 by 640, so this touch lands at its centre; the assertion below shows
		// that is where the Controls button takes it.
		Play.Run("touch 568 320", "wait 1.6");
		Assert.Equal("Controls", Play.Scene);
		// Pressing c twice walks Controls to Controls2 and then back to the title.
		Play.Run("key c", "wait 1.6");
		Assert.Equal("Controls2", Play.Scene);
		Play.Run("key c", "wait 1.6");
		Assert.Equal("IntroFlapFlap", Play.Scene);
		Play.Run("key s", "wait 1.6");
		Assert.Equal("LevelSelect", Play.Scene);
	}

	[Fact]
	public void MenuSelectionMovesAfterTheLockPulsesAndFiresOnlyTheSelectedItem()
	{
		Play.Start("IntroFlapFlap");
		// The axis is held for 0.3 s and then released, which moves the selection down one item,
		// from StartGame to Controls.
		Play.Run("axis Vertical -1", "wait 0.3", "axis Vertical 0");
		Assert.False(Play.Get<MenuSelect>("StartGame").isSelected);
		Assert.True(Play.Get<MenuSelect>("Controls").isSelected);
		// The red channel is sampled, then checked again 0.1 s later, to show that the selected
		// item's colour keeps changing.
		float red = Play.Get<SpriteRenderer>("Controls").color.r;
		Play.Run("wait 0.1");
		Assert.NotEqual(red, Play.Get<SpriteRenderer>("Controls").color.r);
		// Space fires only the selected item, so Controls loads rather than the game.
		Play.Run("key space", "wait 1.6");
		Assert.Equal("Controls", Play.Scene);
		Play.Start("LevelSelect", levelReached: "Level5");
		// An item hidden before it started is reset with the rest on a touch.
		Play.Find("ReStart").SetActive(false);
		// The point 1130, 10 is the mute button, as in the mute test. A touch toggles it to
		// MuteOn. Space then toggles it back and leaves the scene unchanged, showing that the
		// touch also moved the selection there.
		Play.Run("touch 1130 10", "wait 1");
		Assert.Equal("MuteOn", Play.Sprite("MuteButton"));
		Play.Run("key space", "wait 0.1");
		Assert.Equal("MuteOff", Play.Sprite("MuteButton"));
		Assert.Equal("LevelSelect", Play.Scene);
	}

	[Fact]
	public void LevelSelectScrollsToTheLevelReachedAndOffersItsButtons()
	{
		Play.Start("LevelSelect");
		Play.Run("wait 0.1");
		// With nothing reached, Continue and ReStart are absent, and s starts Level1.
		Assert.Null(Play.Find("Continue"));
		Assert.Null(Play.Find("ReStart"));
		Play.Run("key s", "wait 1.6");
		Assert.Equal("Level1", Play.Scene);

		Play.Start("LevelSelect", levelReached: "Level5");
		// Five seconds lets the strip scroll to Level5. The x range is where it settles, and Start
		// is gone because Continue takes its place.
		Play.Run("wait 5");
		Assert.Null(Play.Find("Start"));
		Assert.InRange(Play.Find("LevelStrip").transform.position.x, 23.7f, 23.9f);
		Play.Run("key c", "wait 1.6");
		Assert.Equal("Level5", Play.Scene);

		Play.Start("LevelSelect", levelReached: "Level5");
		// The extra 0.1 s lets the reloaded LevelSelect run a frame, so it offers Start again once
		// r has reset LevelReached to Level1.
		Play.Run("key r", "wait 1.6", "wait 0.1");
		Assert.Equal("Level1", PlayerPrefs.GetString("LevelReached"));
		Assert.Equal("LevelSelect", Play.Scene);
		Assert.NotNull(Play.Find("Start"));
	}

	[Fact]
	public void MuteTogglesTheMusicAndCarriesToTheNextScene()
	{
		Play.Start("IntroFlapFlap");
		// m mutes the music, shows MuteOn and stores 1 under Mute. Controls then reads that and
		// starts muted.
		Play.Run("key m", "wait 0.1");
		Assert.Equal(0, Play.Find("MuteButton").audio.volume);
		Assert.Equal("MuteOn", Play.Sprite("MuteButton"));
		Assert.Equal(1, PlayerPrefs.GetInt("Mute"));
		Play.Run("key c", "wait 1.6");
		Assert.Equal("Controls", Play.Scene);
		Assert.Equal(0, Play.Find("MuteButton").audio.volume);
		// After half a second in Controls, a touch on the button unmutes it and stores 0.
		Play.Run("wait 0.5", "touch 1130 10", "wait 0.1");
		Assert.Equal(1, Play.Find("MuteButton").audio.volume);
		Assert.Equal(0, PlayerPrefs.GetInt("Mute"));
	}

	[Fact]
	public void PauseStopsGameTimeAndResumes()
	{
		Play.Start("Level1");
		// timeSinceLevelLoad is scaled time, so with timeScale at 0 it stays the same through the
		// following second.
		Play.Run("wait 0.5", "key p", "wait 1");
		float paused = Time.timeSinceLevelLoad;
		Play.Run("wait 1");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(paused, Time.timeSinceLevelLoad);
		Assert.Equal(0, Play.Find("MuteButton").audio.volume);
		Assert.True(Play.Get<SpriteRenderer>("PauseOverlay").color.a > 0.5f);
		// Unpausing restores time and volume at once. The overlay stays while it fades and is gone
		// within another 0.6 s.
		Play.Run("key p", "wait 0.5");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, Play.Find("MuteButton").audio.volume);
		Assert.NotNull(Play.Find("PauseOverlay"));
		Play.Run("wait 0.6");
		Assert.Null(Play.Find("PauseOverlay"));
		// A second cycle shows that pause still works after the overlay has been removed.
		Play.Run("key p", "wait 1");
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(Play.Find("PauseOverlay"));
		Play.Run("key p", "wait 0.1");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TentacleEatsTheLgmItCatchesAndAMissStunsIt()
	{
		Play.Start("Level1");
		// Equal bounds pin every LGM's speed to 2, so the catch timing repeats from run to run.
		Globals.lgmMinSpeed = Globals.lgmMaxSpeed = 2;
		Play.Run("key 2", "wait 1.6");
		// A miss leaves the claw on a stun frame, Claw2 or Claw3.
		Assert.Contains(Play.Sprite("Claw2"), new[] { "Claw2", "Claw3" });
		// The catch scores 10. Claw2 ends at height 2 to three decimals, the height an untouched
		// claw keeps in the touch test.
		Play.Run("wait 1.7", "key 1", "key 2", "wait 1.7");
		Assert.Equal(10, Globals.score);
		Assert.Equal(2f, Play.Find("Claw2").transform.position.y, 3);
	}

	[Fact]
	public void LgmsStealEggsUntilTheGameIsOver()
	{
		Play.Start("Level1");
		// At speed 14 the first egg is gone by 3.5 s and the second is not. Until then allows 30
		// s, which is 1800 frames of 1/60 s.
		Globals.lgmMinSpeed = Globals.lgmMaxSpeed = 14;
		Play.Run("wait 3.5");
		Assert.Null(Play.Find("Egg1"));
		Assert.NotNull(Play.Find("Egg2"));
		Play.Until(() => Play.Scene == "GameOver", 30);
	}

	[Fact]
	public void ScoreLandingOnAMultipleOf200LaysAStolenEggBack()
	{
		Play.Start("Level1");
		Globals.lgmMinSpeed = Globals.lgmMaxSpeed = 14;
		EggPile pile = Play.Get<EggPile>("EggPile");
		Vector3 tube = Play.Find("EggTube").transform.position, egg = Play.Find("EggLaying").transform.position;
		// Once one egg is stolen, the LGMs are slowed and the score is set 10 short of 200 before
		// every active LGM is burned.
		Play.Until(() => pile.eggsStolen == 1, 5);
		Globals.lgmMinSpeed = Globals.lgmMaxSpeed = 2;
		Globals.score = 190;
		foreach (LGM lgm in Play.All<LGM>()) lgm.Burn();
		Play.Run("wait 4");
		Assert.NotNull(Play.Find("Egg1"));
		Assert.Equal(0, pile.eggsStolen);
		// The tube and the laying object return to the heights captured before the theft, to two
		// decimals.
		Assert.Equal(tube.y, Play.Find("EggTube").transform.position.y, 2);
		Assert.Equal(egg.y, Play.Find("EggLaying").transform.position.y, 2);
	}

	[Fact]
	public void CollectedBonusActsAndItsIconFlashesBeforeItEnds()
	{
		// The forced type 6 bonus gives a shield and an icon at x 8.59. The icon's child named 6
		// is switched on.
		Play.CollectBonus("Level1", 6);
		Assert.NotNull(Play.Find("Shield"));
		GameObject icon = Play.Find("BonusIcon(Clone)");
		Assert.Equal(8.59f, icon.transform.position.x, 2);
		Assert.True(icon.transform.Find("6").gameObject.active);
		// After 8 s the icon's animator is flashing, and 3 s later the shield and icon are both
		// gone.
		Play.Run("wait 8");
		Assert.Equal("bonusFlash", (icon.GetComponent(typeof(Animator)) as Animator).state);
		Play.Run("wait 3");
		Assert.Null(Play.Find("Shield"));
		Assert.Null(Play.Find("BonusIcon(Clone)"));
	}

	[Fact]
	public void ClawEatsARodentRunningInFromTheRight()
	{
		Play.Start("Level1");
		// The rodent timer is pinned to 1 s, so key 4 at 1.4 s catches the rodent for 10 points.
		Globals.rodentMinTime = Globals.rodentMaxTime = 1;
		Globals.lgmMinSpeed = Globals.lgmMaxSpeed = 2;
		Play.Run("wait 1.4", "key 4", "wait 1.8");
		Assert.Equal(10, Globals.score);
	}

	[Fact]
	public void ScoreCountsUpAndABeatenHighScoreIsSavedAndCongratulated()
	{
		Play.Start("Level1");
		Play.Run("wait 0.1");
		// The score is set after the first frame. Two seconds lets the display count up, and
		// Play.Digits joins the sprite names of the Digit children.
		Globals.score = 37;
		Play.Run("wait 2");
		Assert.Equal("37", Play.Digits("Score"));
		Assert.Equal("37", Play.Digits("HiScore"));
		Assert.Equal(37, PlayerPrefs.GetInt("Hi"));
		// 300 clears Level1. Congrats shows because the high score was beaten, and 300 is saved
		// within 2 s.
		Globals.score = 300;
		Play.Run("wait 0.1");
		Assert.Equal("LevelClear", Play.Scene);
		Assert.True(Play.Find("Congrats").renderer.enabled);
		Play.Run("wait 2");
		Assert.Equal(300, PlayerPrefs.GetInt("Hi"));
	}

	[Fact]
	public void PassScoreClearsTheLevelAndSavesTheNext()
	{
		Play.Start("Level1");
		Play.Run("wait 0.1");
		Globals.score = 300;
		Play.Run("wait 0.1");
		Assert.Equal("LevelClear", Play.Scene);
		Play.Run("wait 4");
		Assert.Equal("LevelSelect", Play.Scene);
		// Clearing Level1 saves JetPack1 as the level reached before LevelSelect loads.
		Assert.Equal("JetPack1", PlayerPrefs.GetString("LevelReached"));
	}

	[Fact]
	public void GameOverContinuePlaysTheLevelAgainFromZeroAndQuitGoesToTheTitle()
	{
		Play.Start("GameOver");
		// Globals are set after Start because Start zeroes the score. Continue replays thisLevel
		// with the score back at 0.
		Globals.thisLevel = "Level3";
		Globals.score = 120;
		Play.Run("key c", "wait 1.6");
		Assert.Equal("Level3", Play.Scene);
		Assert.Equal(0, Globals.score);
		Play.Start("GameOver");
		Play.Run("key q", "wait 1.6");
		Assert.Equal("IntroFlapFlap", Play.Scene);
	}

	[Fact]
	public void JetPackFliesOnTentacleBoostsUntilItCrashesAndStartsAgain()
	{
		Play.Start("JetPack1");
		// Key 1 boosts the squid upward while the floor, with its stalactite children, scrolls
		// left past 0.
		Play.Run("key 1", "wait 0.6");
		Assert.True(Play.Find("Squid").rigidbody2D.velocity.y > 0);
		Assert.True(Play.Find("Floor").transform.position.x < 0);
		Assert.Contains(Play.Find("Floor").GetComponentsInChildren(typeof(Transform)), t => t.name.StartsWith("Stalactite"));
		float peak = 0;
		// The peak height is tracked every frame until the game-over overlay appears, within 10 s
		// or 600 frames.
		Play.Until(() =>
		{
			peak = Math.Max(peak, Play.Find("Squid").transform.position.y);
			return Play.Find("GameOverOverlay") != null;
		}, 10);
		Assert.InRange(peak, 2.5f, 5);
		// The score tracks about 100 points per second of level time, from 3 below to 1 above.
		Assert.InRange(Globals.score, 100 * Time.timeSinceLevelLoad - 3, 100 * Time.timeSinceLevelLoad + 1);
		Play.Run("wait 0.1");
		Assert.Null(Play.Find("PauseButton"));
		Assert.False(Play.Get<JetPackScroll>("Scenery").isScrolling);
		Play.Run("wait 2.5");
		Assert.Equal("JetPack1", Play.Scene);
		// Level time restarts at the reload, so it reads under 0.2 s.
		Assert.True(Time.timeSinceLevelLoad < 0.2f);
	}

	[Fact]
	public void ClawHitOnTheBossCostsAHitPointAndScores()
	{
		Play.Start("Bossman1");
		// A claw hit on the boss earns 20 and takes it from 5 to 4 hit points.
		Play.Run("wait 0.9", "key 2", "wait 1.4");
		Assert.Equal(20, Globals.score);
		Assert.Equal(4, Play.Get<LGMBoss>("LGMBoss").hitPoints);
	}

	[Fact]
	public void LevelThemeShowsItsScenery()
	{
		Play.Start("Level3");
		Play.Run("wait 0.1");
		// Level3 shows the Scenery2 set rather than Scenery1.
		Assert.Null(Play.Find("Scenery1"));
		Assert.NotNull(Play.Find("Scenery2"));
	}

	[Fact]
	public void SpritesFollowLevelTimeAndWavesStartAfterTheirOffset()
	{
		Play.Start("Level1");
		// The squid and claw frames differ between 0.3 s and 0.65 s. Wave1 starts between the two
		// checks, and Wave2 has not started by the second.
		Play.Run("wait 0.3");
		Assert.Equal("Squid1", Play.Sprite("Squid"));
		Assert.Equal("Claw0", Play.Sprite("Claw1"));
		Assert.Null(Play.Get<Animator>("Wave1").state);
		Play.Run("wait 0.35");
		Assert.Equal("Squid0", Play.Sprite("Squid"));
		Assert.Equal("Claw1", Play.Sprite("Claw1"));
		Assert.Equal("Wave", Play.Get<Animator>("Wave1").state);
		Assert.Null(Play.Get<Animator>("Wave2").state);
	}
}
