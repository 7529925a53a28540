/*
 * Checks the rules behind play one by one. Each test loads a scene with Play.Start and forces a
 * state by setting Globals, calling game methods such as LayEgg, Shield, Burn or TakeHit directly,
 * or hiding objects. It then runs frames with Play.Run or Play.Until. Speed and timer bounds are
 * set equal so that timings repeat.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that play rests on.</summary>
public class RuleTests
{
	[Theory]
	[InlineData("Level5", 5)]
	[InlineData("JetPack2", 6)]
	[InlineData("Bossman2", 8)]
	[InlineData("Completion", 0)]
	public void LevelNumberPlacesLevelsJetPacksAndBosses(string level, int place)
	{
		// The cases cover a plain level, a jet-pack level, a boss level and a name that is none of
		// these, which gives 0.
		Assert.Equal(place, new LevelSelect().getLevelNumber(level));
	}

	[Fact]
	public void EggIsLaidOnlyWithEggsStolenAndOnAMultipleAndALayDuringALayWaits()
	{
		Play.Start("Level1");
		Globals.lgmMinSpeed = Globals.lgmMaxSpeed = 14;
		Play.Run("wait 0.1");
		EggLaying laying = Play.Get<EggLaying>("EggLaying");
		EggPile pile = Play.Get<EggPile>("EggPile");
		// With no egg stolen yet, LayEgg must not start a lay.
		laying.LayEgg();
		Assert.False(laying.isLaying);
		// Until allows 8 s, or 480 frames, for two eggs to go.
		Play.Until(() => pile.eggsStolen == 2, 8);
		// The shield stops further theft, so only laying changes eggsStolen from here on. The
		// score is set 5 short of 200 before the burn.
		pile.Shield(30);
		Globals.score = 195;
		foreach (LGM lgm in Play.All<LGM>()) lgm.Burn();
		Assert.False(laying.isLaying);
		// The first direct lay takes eggsStolen from 2 to 1 at once; the second waits for it to
		// finish.
		laying.LayEgg();
		laying.LayEgg();
		Assert.Equal(1, pile.eggsStolen);
		// Egg2 returns within 3.2 s; the waiting lay brings Egg1 back within 6 s more, leaving
		// nothing stolen.
		Play.Run("wait 3.2");
		Assert.NotNull(Play.Find("Egg2"));
		Assert.Null(Play.Find("Egg1"));
		Play.Run("wait 6");
		Assert.NotNull(Play.Find("Egg1"));
		Assert.Equal(0, pile.eggsStolen);
	}

	[Fact]
	public void AllEggsStolenEndTheGameUnlessOneIsLaidBack()
	{
		Play.Start("Level1");
		Globals.lgmMinSpeed = Globals.lgmMaxSpeed = 14;
		EggPile pile = Play.Get<EggPile>("EggPile");
		// Up to 30 s, or 1800 frames, is allowed for all ten eggs to go. A shield and one lay then
		// keep Level1 loaded after 6 s.
		Play.Until(() => pile.eggsStolen == 10, 30);
		pile.Shield(30);
		Play.Get<EggLaying>("EggLaying").LayEgg();
		Play.Run("wait 6");
		Assert.Equal("Level1", Play.Scene);
	}

	[Fact]
	public void ShieldStopsTheft()
	{
		Play.Start("Level1");
		Globals.lgmMinSpeed = Globals.lgmMaxSpeed = 14;
		Play.Run("wait 0.1");
		// A 10 s shield outlasts 5 s of fast LGMs, so nothing is stolen.
		Play.Get<EggPile>("EggPile").Shield(10);
		Play.Run("wait 5");
		Assert.Equal(0, Play.Get<EggPile>("EggPile").eggsStolen);
		Assert.NotNull(Play.Find("Egg1"));
	}

	[Fact]
	public void MissUnderMulticlawOrInAJetPackLevelDoesNotStun()
	{
		Play.Start("Level1");
		Play.Run("wait 0.1");
		Play.Get<MultiClaw>("Tentacles").ActivateMultiClaw(10);
		Play.Run("key 1", "wait 1.7");
		// The claw stays on Claw0 or Claw1, not the Claw2 and Claw3 frames a stun shows.
		Assert.Contains(Play.Sprite("Claw1"), new[] { "Claw0", "Claw1" });
		Play.Start("JetPack1");
		Play.Run("key 1", "wait 0.7");
		Assert.Contains(Play.Sprite("Claw1"), new[] { "Claw0", "Claw1" });
	}

	[Fact]
	public void TouchDropsTheTouchedTentacleOrAllInAJetPackLevel()
	{
		Play.Start("Level1");
		// Physics2D.Raycast picks the front-most collider under the point. This touch drops Claw1
		// below 1.5 while Claw2 stays at 2.
		Play.Run("touch 280 448", "wait 0.3");
		Assert.True(Play.Find("Claw1").transform.position.y < 1.5f);
		Assert.Equal(2f, Play.Find("Claw2").transform.position.y, 3);
		// A touch on an object with no parent, the mute button, leaves the keys working.
		Play.Run("touch 1130 10", "key 2", "wait 0.3");
		Assert.True(Play.Find("Claw2").transform.position.y < 1.5f);
		Play.Start("JetPack1");
		// In JetPack1 a touch drops the claws wherever it lands; Claw4 is the one checked.
		Play.Run("touch 900 100", "wait 0.2");
		Assert.True(Play.Find("Claw4").transform.position.y < -0.2f);
	}

	[Fact]
	public void BossLevelRecordsStunsForGoodAndFourEndTheGame()
	{
		Play.Start("Bossman1");
		Play.Run("wait 0.1");
		// With the boss hidden every drop misses, so three drops give three stuns within 4.6 s.
		Play.Find("LGMBoss").SetActive(false);
		Play.Run("key 1", "key 2", "key 3", "wait 4.6");
		Assert.Equal(3, Play.Get<StunCounter>("Tentacles").GetStunCount());
		// A stunned claw no longer drops on key 1. The fourth stun, from key 4, ends the game, not
		// within 1 s but within 3.6 s more.
		Play.Run("key 1", "key 4", "wait 1");
		Assert.Equal(2f, Play.Find("Claw1").transform.position.y, 3);
		Assert.Equal("Bossman1", Play.Scene);
		Play.Run("wait 3.6");
		Assert.Equal("GameOver", Play.Scene);
	}

	[Fact]
	public void BossAtNoHitPointsDiesAndClearsTheLevelTenSecondsLater()
	{
		Play.Start("Bossman1");
		Play.Run("wait 0.1");
		Play.Get<LGMBoss>("LGMBoss").hitPoints = 1;
		Play.Run("wait 0.8", "key 2", "wait 1.4");
		// 220 is the 20 a hit earns plus 200 more. The death sequence then runs past 9 s but no
		// more than 10 s before LevelClear.
		Assert.Equal(220, Globals.score);
		Assert.NotNull(Play.Find("DeathSequence"));
		Play.Run("wait 9");
		Assert.Equal("Bossman1", Play.Scene);
		Play.Run("wait 1");
		Assert.Equal("LevelClear", Play.Scene);
	}

	[Fact]
	public void LgmWithHitsLeftSlidesBackAndComesOnAgainEvenWhenHitAgainWhileSliding()
	{
		Play.Start("Level9");
		Globals.lgmMinSpeed = Globals.lgmMaxSpeed = 2;
		Play.Run("wait 3.3", "key 1", "wait 1.25");
		LGM lgm = Play.All<LGM>()[0];
		// This LGM survives the hit: hits is 1, it slides back at speed -3 and nothing is scored.
		// A second TakeHit during the slide still sends it forward at speed 2 to y -2.5.
		Assert.Equal(1, lgm.hits);
		Assert.Equal(-3, lgm.moveSpeed);
		Assert.Equal(0, Globals.score);
		lgm.TakeHit();
		Play.Run("wait 0.8");
		Assert.Equal(2, lgm.moveSpeed);
		Assert.Equal(-2.5f, lgm.transform.position.y, 3);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(3)]
	[InlineData(4)]
	[InlineData(5)]
	[InlineData(7)]
	[InlineData(8)]
	[InlineData(9)]
	public void EachBonusTakesEffectWhenCollected(int type)
	{
		Play.CollectBonus("Level1", type);
		Claw claw = Play.Get<Claw>("Claw1");
		Inverse inverse = Play.Get<Inverse>("Main Camera");
		// The types left out here, 2 and 6, are not covered in this test; 6 is checked in the
		// gameplay tests.
		switch (type)
		{
			case 1:
				Assert.Equal(50, Globals.score);
				break;
			case 3:
				Play.Run("wait 0.1");
				// The camera is off 0 a frame after collection and back at 0 within 3 s.
				Assert.NotEqual(0, Play.Find("Main Camera").transform.position.y);
				Play.Run("wait 3");
				Assert.Equal(0, Play.Find("Main Camera").transform.position.y);
				break;
			case 4:
				Play.Run("wait 2");
				// At least one LGM is drowning, and the score has gained at least 10.
				Assert.Contains(Play.All<LGM>(), lgm => lgm.isDrowning);
				Assert.True(Globals.score >= 10);
				break;
			case 5:
				Play.Run("wait 1", "key 1", "wait 0.3");
				foreach (Claw each in Play.All<Claw>()) Assert.True(each.transform.position.y < 1.5f);
				break;
			case 7:
				Play.Run("wait 1.5");
				// The only LGM checked is held between x -9.7 and -9.4 after 1.5 s.
				Assert.InRange(Play.All<LGM>()[0].transform.position.x, -9.7f, -9.4f);
				break;
			case 8:
				Play.Run("wait 1", "key 1", "wait 0.1");
				// Key 1 brings out Flame1, and Claw1 stays at height 2.
				Assert.NotNull(Play.Find("Flame1"));
				Assert.Equal(2f, claw.transform.position.y, 3);
				break;
			case 9:
				Assert.NotNull(Play.Find("NukeFade"));
				// The claw's sprite comes from the inverse set until 10 s pass; a second later no
				// active rodent remains.
				Assert.Contains(claw.sprites[0], inverse.sprites);
				Play.Run("wait 10");
				Assert.Contains(claw.sprites[0], inverse.normalSprites);
				Play.Run("wait 1");
				Assert.Empty(Play.All<Rodent>());
				break;
		}
	}

	[Fact]
	public void BossmanLevelNeverClearsOnScore()
	{
		Play.Start("Bossman1");
		Play.Run("wait 0.1");
		// 5000 is far past the 300 that clears Level1.
		Globals.score = 5000;
		Play.Run("wait 0.1");
		Assert.Equal("Bossman1", Play.Scene);
	}

	[Fact]
	public void HighScoreIsSavedOnlyOnceBeaten()
	{
		Play.Start("Level1");
		// Hi is written after Start, which sets it to 0. A score of 20 stays below 50, so both the
		// pref and the display keep 50.
		PlayerPrefs.SetInt("Hi", 50);
		Play.Run("wait 0.1");
		Globals.score = 20;
		Play.Run("wait 2.1");
		Assert.Equal(50, PlayerPrefs.GetInt("Hi"));
		Assert.Equal("50", Play.Digits("HiScore"));
	}

	[Fact]
	public void LastLevelClearedGoesToCompletionWithoutSavingItAndContinueRestarts()
	{
		Play.Start("LevelClear", levelReached: "Bossman4");
		// Set after Start, nextLevel leads to Completion after 4.1 s while LevelReached keeps
		// Bossman4. Continue then resets it to Level1.
		Globals.nextLevel = "Completion";
		Play.Run("wait 4.1");
		Assert.Equal("Completion", Play.Scene);
		Assert.Equal("Bossman4", PlayerPrefs.GetString("LevelReached"));
		Play.Run("key c", "wait 1.6");
		Assert.Equal("LevelSelect", Play.Scene);
		Assert.Equal("Level1", PlayerPrefs.GetString("LevelReached"));
	}

	[Fact]
	public void FireKeysPressOnlyTheSelectedItem()
	{
		Play.Start("GameOver");
		// Space presses the selected Continue; Quit's animator stays disabled.
		Play.Run("key space", "wait 0.1");
		Assert.True(Play.Get<Animator>("Continue").enabled);
		Assert.False(Play.Get<Animator>("Quit").enabled);
	}

	[Fact]
	public void MuteLinksBackToStartInAFreshLevelSelect()
	{
		Play.Start("LevelSelect");
		// Each move is held 0.1 s and released, and the 0.6 s wait comes before the next one.
		// Right from Start reaches mute, and left from mute goes back to Start.
		Play.Run("axis Horizontal 1", "wait 0.1", "axis Horizontal 0", "wait 0.6");
		Assert.True(Play.Get<MenuSelect>("MuteButton").isSelected);
		Play.Run("axis Horizontal -1", "wait 0.1", "axis Horizontal 0");
		Assert.True(Play.Get<MenuSelect>("Start").isSelected);
	}

	[Fact]
	public void JetPackScoresScoreSpeedASecondAtAnyFrameRateAndItsDigitsSettle()
	{
		Play.Start("JetPack1");
		// 200 frames of 0.005 s make one second, so 99 to 101 points means about 100 a second at
		// this frame length.
		for (int frame = 0; frame < 200; frame++) Host.Frame(0.005f);
		Assert.InRange(Globals.score, 99, 101);
		Play.Until(() => Play.Find("GameOverOverlay") != null, 6);
		Play.Run("wait 0.5");
		// The digits read 0.5 s after the crash must not change 0.1 s later and must equal the
		// score.
		string shown = Play.Digits("Score");
		Play.Run("wait 0.1");
		Assert.Equal(shown, Play.Digits("Score"));
		Assert.Equal(Globals.score.ToString(), shown);
	}

	[Fact]
	public void SqueakPitchStaysAroundNormal()
	{
		Play.Start("Level1");
		Globals.rodentMinTime = Globals.rodentMaxTime = 0.2f;
		float worst = 0;
		// 600 frames make 10 s with a rodent every 0.2 s. The pitch must stay within 0.3 of 1.
		for (int frame = 0; frame < 600; frame++)
		{
			Host.Frame(1 / 60f);
			worst = Math.Max(worst, Math.Abs(Play.Find("Squeak").audio.pitch - 1));
		}
		Assert.True(worst <= 0.3f);
	}
}
