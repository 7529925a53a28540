/*
 * Builds every scene the game loads out of plain objects and components, and registers each
 * builder with Host under its scene name, so that Host.Load runs it after clearing the old scene.
 * Each of the sixteen level places starts from one GamePlay object carrying LevelSettings and
 * Globals, then adds the objects of one of three kinds: egg levels, jetpack runs and boss fights.
 * Small helpers make objects, colliders, bodies, buttons, score counters and menus, and hand each
 * script the sprites and linked objects it reads. Creation order matters, as Host starts and
 * updates scripts in the order their objects were made.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scenes the scripts load, built in code: the plainest objects, names, children, components
/// and inspector values that the scripts look up, with blank placeholder sprites.
/// </summary>
public static class Scenes
{
	public static void Register(int testBonusType)
	{
		Host.Register("IntroFlapFlap", Intro);
		Host.Register("Controls", Continue);
		Host.Register("Controls2", Continue);
		Host.Register("Completion", Continue);
		Host.Register("LevelSelect", LevelSelect);
		Host.Register("LevelClear", LevelClear);
		Host.Register("GameOver", GameOver);
		for (int place = 1; place <= 16; place++)
		{
			// A copy per pass: the loop variable is one variable shared by every pass, so a lambda
			// that read place would see 17 when its scene loads.
			int at = place;
			string next = place < 16 ? LevelName(place + 1) : "Completion";
			// Places 2, 6, 10 and 14 get a jetpack run, 4, 8, 12 and 16 a boss, the rest an egg
			// level; place 16 goes on to Completion.
			Action<GameObject> play = place % 4 == 2 ? JetPack : place % 4 == 0 ? (Action<GameObject>) Bossman : Level;
			Host.Register(LevelName(place), () => play(GamePlay(at, next, testBonusType)));
		}
	}

	// The level at each of the 16 places, as LevelSelect.getLevelNumber places them.
	static string LevelName(int place)
	{
		// Jetpack and boss scenes count their own kind: place 6 gives (6 + 2) / 4, so JetPack2;
		// place 8 gives Bossman2; place 7 stays Level7.
		return place % 4 == 2 ? "JetPack" + (place + 2) / 4 : place % 4 == 0 ? "Bossman" + place / 4 : "Level" + place;
	}

	// An object at local x, y (and z) under parent, showing a blank sprite when one is named.
	static GameObject Make(string name, GameObject parent, float x, float y, string sprite = null, float z = 0)
	{
		GameObject made = new GameObject(name);
		if (parent != null) made.transform.parent = parent.transform;
		made.transform.localPosition = new Vector3(x, y, z);
		if (sprite != null) made.AddComponent<SpriteRenderer>().sprite = new Sprite(sprite, 1, 1);
		return made;
	}

	static GameObject Inactive(GameObject made)
	{
		made.SetActive(false);
		return made;
	}

	static void Box(GameObject target, float width, float height, bool trigger)
	{
		Collider2D box = target.AddComponent<Collider2D>();
		// Host multiplies the size by the object's lossyScale when testing overlap, so a 0.5 box
		// on an object scaled 0.3 covers 0.15 units.
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
	}

	static void Body(GameObject target, float gravity)
	{
		// Host lowers the vertical speed by 9.81 times this scale each second, so 0 leaves a body
		// still until a script moves it; bodies also decide contacts, as Host skips pairs whose
		// nearest bodies up the parent chain are the same, both none included.
		target.AddComponent<Rigidbody2D>().gravityScale = gravity;
	}

	static Sprite[] Sprites(string prefix, int count)
	{
		Sprite[] sprites = new Sprite[count];
		for (int i = 0; i < count; i++) sprites[i] = new Sprite(prefix + i, 1, 1);
		return sprites;
	}

	static GameObject Camera()
	{
		GameObject camera = Make("Main Camera", null, 0, 0, null, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<MainCamera>();
		return camera;
	}

	static GameObject Button(string name, float x, float y, float width = 3)
	{
		GameObject button = Make(name, null, x, y, name);
		// Wide buttons get a box 0.8 high; the one-wide pause button gets a square box of 1.
		Box(button, width, width > 1 ? 0.8f : 1, false);
		button.AddComponent<Animator>().enabled = false;
		button.AddComponent<AudioSource>();
		return button;
	}

	// Links the items to their neighbours, up and left to the one before, down and right to the next.
	static void Menu(params GameObject[] items)
	{
		// The first item is left with no previous or left neighbour, the last with no next or
		// right one; an empty call throws at items[0].
		MenuSelect previous = null;
		foreach (GameObject item in items)
		{
			MenuSelect select = item.AddComponent<MenuSelect>();
			select.previousMenuItem = select.leftMenuItem = previous;
			if (previous != null) previous.nextMenuItem = previous.rightMenuItem = select;
			previous = select;
		}
		(items[0].GetComponent(typeof(MenuSelect)) as MenuSelect).isSelected = true;
	}

	// The mute button carries the music; the pause overlay, when there is one, hangs below it.
	static GameObject Mute()
	{
		GameObject mute = Make("MuteButton", null, 0, 0);
		Box(mute, 1, 1, false);
		mute.AddComponent<AudioSource>();
		Sprite[] sprites = { new Sprite("MuteOff", 1, 1), new Sprite("MuteOn", 1, 1) };
		// The renderer starts on MuteOff, the first of the two sprites MuteButton holds.
		mute.AddComponent<SpriteRenderer>().sprite = sprites[0];
		mute.AddComponent<MuteButton>().sprites = sprites;
		return mute;
	}

	static void PauseAndMute(GameObject mute)
	{
		GameObject pause = Button("PauseButton", 0, 0, 1);
		// Starts hidden; its offset and z of -0.5 are local to the mute object, and PauseButton
		// reaches it through its overlay field.
		GameObject overlay = Inactive(Make("PauseOverlay", mute, -8.775f, 4.9f, "PauseOverlay", -0.5f));
		GameObject paused = Make("Paused", overlay, 0, 0, "Paused");
		paused.transform.localScale = new Vector3(0.025f, 0.025f, 1);
		// At a scale of 0.025 this 80-unit box covers 2 by 2 units.
		Box(paused, 80, 80, true);
		paused.AddComponent<Paused>();
		pause.AddComponent<PauseButton>().overlay = overlay;
	}

	static GameObject Score(bool isHigh, float y)
	{
		GameObject score = Make(isHigh ? "HiScore" : "Score", null, 0, y);
		Score counter = score.AddComponent<Score>();
		counter.isHigh = isHigh;
		counter.sprites = new Sprite[10];
		// Digit sprites are indexed by their value, so sprites[3] is named 3.
		for (int i = 0; i < 10; i++) counter.sprites[i] = new Sprite(i.ToString(), 0.4f, 0.5f);
		if (isHigh) Make("Hi", score, 0, 0).AddComponent<SpriteRenderer>().sprite = new Sprite("Hi", 0.8f, 0.5f);
		// The six digit renderers start with no sprite, so the show command skips them until one
		// is set.
		for (int i = 1; i <= 6; i++) Make("Digit" + i, score, 0, 0).AddComponent<SpriteRenderer>();
		return score;
	}

	static void Intro()
	{
		Camera();
		GameObject[] buttons = { Button("StartGame", 0, 1), Button("Controls", 0, 0), Button("Web", 0, -1) };
		foreach (GameObject button in buttons) button.AddComponent<IntroButton>();
		// StartGame, listed first, starts selected; the mute button comes last, reached down or
		// right from Web.
		Menu(buttons[0], buttons[1], buttons[2], Mute());
	}

	static void Continue()
	{
		Camera();
		Button("Continue", 0, -3).AddComponent<IntroButton>();
		// This MenuSelect is linked to no neighbour.
		Mute().AddComponent<MenuSelect>();
	}

	static void LevelSelect()
	{
		Camera();
		GameObject start = Button("Start", 0, -3), resume = Button("Continue", -2, -3), restart = Button("ReStart", 2, -3), mute = Mute();
		foreach (GameObject button in new[] { start, resume, restart }) button.AddComponent<IntroButton>();
		// Menu marks Continue selected; Start is then marked too, with the mute button as its next
		// and right item, while mute's previous item stays ReStart.
		Menu(resume, restart, mute);
		MenuSelect first = start.AddComponent<MenuSelect>();
		first.isSelected = true;
		first.nextMenuItem = first.rightMenuItem = mute.GetComponent(typeof(MenuSelect)) as MenuSelect;
		// Made after the buttons, so that every MenuSelect has started before LevelSelect hides some.
		Make("LevelStrip", null, 0, 0, "LevelStrip").AddComponent<LevelSelect>();
	}

	static void LevelClear()
	{
		Camera();
		Make("LevelClearButton", null, 0, 0, "LevelClear").AddComponent<LevelClearButton>();
		Congrats();
		Make("Globals", null, 0, 0).AddComponent<Globals>();
		Score(false, 4.5f);
	}

	static void GameOver()
	{
		Camera();
		Make("GameOver", null, 0, 1, "GameOver").AddComponent<GameOver>();
		GameObject quit = Button("Quit", -2, -3), resume = Button("Continue", 2, -3);
		quit.AddComponent<GameOverButton>();
		resume.AddComponent<GameOverButton>();
		// Continue, listed first, starts selected, with Quit after it.
		Menu(resume, quit);
		Congrats();
		Make("Globals", null, 0, 0).AddComponent<Globals>();
		Score(false, 4.5f);
		Score(true, 4);
	}

	// Made before Globals, so that Congrats reads the new-best flag before Globals.Start clears it.
	static void Congrats()
	{
		GameObject congrats = Make("Congrats", null, 0, 2, "Congrats");
		// The renderer starts disabled, so show skips it until a script enables it.
		congrats.renderer.enabled = false;
		congrats.AddComponent<Congrats>();
	}

	// GamePlay is made first, as the scenery reads what LevelSettings sets.
	static GameObject GamePlay(int place, string next, int testBonusType)
	{
		GameObject gamePlay = Make("GamePlay", null, 0, 0);
		LevelSettings settings = gamePlay.AddComponent<LevelSettings>();
		// Jetpack places pass at 1000, the others at 100 times place plus 2: place 1 needs 300,
		// place 16 needs 1800.
		settings.passScore = place % 4 == 2 ? 1000 : 100 * (place + 2);
		settings.nextLevel = next;
		// Division binds first: place 1 gives 1 + 0, places 2 and 3 give 2, 4 and 5 give 3, and
		// place 6 wraps to 1 as 3 % 3 is 0.
		settings.themeIndex = 1 + place / 2 % 3;
		settings.maxBonuses = 9;
		// Places 9 to 16 take two hits per LGM.
		settings.lgmHits = place >= 9 ? 2 : 1;
		settings.lgmBackSlideSpeed = 3;
		settings.testBonusType = testBonusType;
		gamePlay.AddComponent<Globals>();
		// Made after GamePlay, so LevelSettings and Globals start before the camera's scripts.
		Camera();
		return gamePlay;
	}

	static void Overlays()
	{
		Score(false, 4.5f);
		Score(true, 4);
		PauseAndMute(Mute());
	}

	// Four tentacles, each with its claw below the pivot; claws that carry flames get a Flame child.
	static GameObject[] Tentacles(GameObject parent, float y, float[] xs, bool flames, GameObject eggLaying, GameObject eggPile)
	{
		GameObject tentacles = Make("Tentacles", parent, 0, 0);
		tentacles.AddComponent<MultiClaw>();
		tentacles.AddComponent<Flames>();
		tentacles.AddComponent<StunCounter>();
		GameObject[] claws = new GameObject[4];
		for (int i = 1; i <= 4; i++)
		{
			// Each claw hangs one unit below its tentacle, which sits at xs[i - 1] and y; claws 1
			// to 4 get keys 1 to 4.
			GameObject claw = claws[i - 1] = Make("Claw" + i, Make("Tentacle" + i, tentacles, xs[i - 1], y, "Tentacle"), 0, -1, "Claw0");
			Claw script = claw.AddComponent<Claw>();
			script.sprites = Sprites("Claw", 8);
			script.framesPerSecond = 8;
			script.keyCode_ = i.ToString();
			script.eggLaying = eggLaying;
			script.eggPile = eggPile;
			claw.AddComponent<AudioSource>();
			Box(claw, 1, 1, true);
			// A flame finds this body up its parent chain, so Host never pairs a claw with its own
			// flame.
			Body(claw, 0);
			if (!flames) continue;
			// Starts hidden, 2.5 units below the claw, with a 1 by 5 trigger box.
			GameObject flame = Inactive(Make("Flame" + i, claw, 0, -2.5f, "Flame"));
			flame.AddComponent<Flame>();
			Box(flame, 1, 5, true);
		}
		return claws;
	}

	static void Level(GameObject gamePlay)
	{
		GameObject squid = Make("Squid", gamePlay, 0, 3.5f, "Squid");
		Animator_ squidFrames = squid.AddComponent<Animator_>();
		squidFrames.sprites = Sprites("Squid", 2);
		squidFrames.framesPerSecond = 4;

		GameObject eggPile = Make("EggPile", gamePlay, 7.5f, -2.7f, "Nest");
		eggPile.AddComponent<EggPile>();
		eggPile.AddComponent<AudioSource>();
		Box(eggPile, 2, 1, true);
		// Ten eggs spread from x -0.675 to 0.675 in steps of 0.15, raised 0.1, 0.2 or 0 as i % 3
		// runs 1, 2, 0.
		for (int i = 1; i <= 10; i++) Make("Egg" + i, eggPile, (i - 5.5f) * 0.15f, 0.1f * (i % 3), "Egg");
		GameObject shield = Inactive(Make("Shield", eggPile, 0, 0, "Shield", -0.1f));
		shield.AddComponent<Animator>();
		shield.AddComponent<AudioSource>();

		// The tube rests, with its egg at its mouth, where its rise after a lay brings it back.
		GameObject egg = Make("EggLaying", Make("EggTube", gamePlay, 7.5f, -1.575f, "EggTube"), 0, 1.2f, "Egg");
		// With the tube at y -1.575 the egg sits at y -0.375; at scale 0.3 its 0.5 box covers 0.15
		// units.
		egg.transform.localScale = new Vector3(0.3f, 0.3f, 1);
		egg.AddComponent<EggLaying>();
		egg.AddComponent<AudioSource>();
		Box(egg, 0.5f, 0.5f, true);
		// The egg's body lets it meet the pile's trigger, which has no body.
		Body(egg, 0);

		GameObject[] claws = Tentacles(gamePlay, 3, new[] { -4.5f, -1.5f, 1.5f, 4.5f }, true, egg, eggPile);

		GameObject spawner = Make("LGMSpawner", gamePlay, -10, -2.5f);
		LgmSpawner lgmSpawner = spawner.AddComponent<LgmSpawner>();
		GameObject lgm = Inactive(Make("LGM", spawner, 0, 0, "LGM0"));
		LGM walker = lgm.AddComponent<LGM>();
		walker.sprites = Sprites("LGM", 8);
		walker.framesPerSecond = 8;
		lgm.AddComponent<AudioSource>();
		Box(lgm, 1, 1, true);
		Body(lgm, 0);
		Inactive(Make("Burning1", lgm, 0, 0, "Burning")).AddComponent<LgmBurn>();
		Inactive(Make("HitHolder", lgm, 0, 0.6f, "Stars"));
		lgmSpawner.lgm = lgm;
		lgmSpawner.sprites = Sprites("LGM", 8);
		// Host sets loadedLevelName before building, so only the Level5 build gets level sprites;
		// every other gets an empty array.
		lgmSpawner.levelSprites = Application.loadedLevelName == "Level5" ? Sprites("LGM", 8) : new Sprite[0];

		GameObject bonusSpawner = Make("BonusSpawner", gamePlay, 0, -1);
		BonusSpawner bonuses = bonusSpawner.AddComponent<BonusSpawner>();
		Make("BonusIconHolder", bonusSpawner, 0, 0);
		GameObject bonus = Inactive(Make("Bonus", bonusSpawner, 0, 0, "Bonus"));
		bonus.AddComponent<Animator>();
		Box(bonus, 1, 1, true);
		GameObject flood = Make("Flood", null, 0, -2.5f, "Flood");
		flood.AddComponent<Flood>();
		Box(flood, 20, 2, true);
		// Taken out of the scene list, the flood is never started, updated, found or touched;
		// Bonus holds it as a template.
		Host.KeepOutOfScene(flood);
		bonus.AddComponent<Bonus>().flood = flood;
		GameObject icon = Inactive(Make("BonusIcon", bonusSpawner, 0, 0, "BonusIcon"));
		icon.AddComponent<BonusIcon>();
		icon.AddComponent<Animator>();
		icon.AddComponent<AudioSource>();
		for (int i = 1; i <= 9; i++)
		{
			// Nine hidden children on each of bonus and icon, named 1 to 9.
			Inactive(Make(i.ToString(), bonus, 0, 0, "Bonus" + i)).AddComponent<AudioSource>();
			Inactive(Make(i.ToString(), icon, 0, 0, "Icon" + i));
		}
		bonuses.bonus = bonus;
		bonuses.icon = icon;

		GameObject rodentSpawner = Make("RodentSpawner", gamePlay, 10, -2.5f);
		RodentSpawner rodents = rodentSpawner.AddComponent<RodentSpawner>();
		rodents.rodents = new[] { Rodent("WormRodent", rodentSpawner), Rodent("ChickenRodent", rodentSpawner) };
		Make("Squeak", gamePlay, 0, 0).AddComponent<AudioSource>();
		for (int i = 1; i <= 2; i++)
		{
			// Waves at x 2 and 10, with offsets 0.5 and 1.
			GameObject wave = Make("Wave" + i, gamePlay, -6 + 8 * i, -4.5f, "Wave");
			wave.AddComponent<Animator>();
			wave.AddComponent<Wave>().animationOffest = 0.5f * i;
		}

		GameObject scenery = Make("Scenery", null, 0, 0);
		scenery.AddComponent<ScenerySelect>();
		// Only Scenery1 starts active, all three at z 5.
		for (int i = 1; i <= 3; i++) Make("Scenery" + i, scenery, 0, 0, "Scenery" + i, 5).SetActive(i == 1);

		Overlays();
		// GamePlay's camera is the only camera this scene makes.
		GameObject camera = GameObject.Find("Main Camera");
		Inverse inverse = camera.AddComponent<Inverse>();
		Inactive(Make("NukeFade", camera, 0, 0, "NukeFade", 1));
		List<Sprite> normal = new List<Sprite>((claws[0].GetComponent(typeof(Claw)) as Claw).sprites);
		normal.AddRange(squidFrames.sprites);
		normal.Add(new Sprite("Egg", 1, 1));
		inverse.normalSprites = normal.ToArray();
		// Inverse gets two parallel arrays of eleven: the claw's eight sprites, the squid's two
		// and an egg, then a new sprite of the same name for each.
		inverse.sprites = Array.ConvertAll(inverse.normalSprites, s => new Sprite(s.name, 1, 1));
	}

	static GameObject Rodent(string name, GameObject spawner)
	{
		// An inactive template under the spawner; RodentSpawner holds both.
		GameObject rodent = Inactive(Make(name, spawner, 0, 0, name));
		Rodent runner = rodent.AddComponent<Rodent>();
		runner.sprites = Sprites(name, 2);
		runner.framesPerSecond = 6;
		runner.moveSpeed = -3;
		rodent.AddComponent<AudioSource>();
		Box(rodent, 1, 1, true);
		Body(rodent, 0);
		Inactive(Make("BurnSound", rodent, 0, 0)).AddComponent<AudioSource>();
		return rodent;
	}

	static void JetPack(GameObject gamePlay)
	{
		GameObject overlay = Inactive(Make("GameOverOverlay", null, 0, 0, "GameOverOverlay", -8));
		overlay.AddComponent<GameOver>();
		GameObject squid = Make("Squid", null, -5, 2, "Squid");
		squid.AddComponent<JetPack>().gameOverOverlay = overlay;
		squid.AddComponent<AudioSource>();
		// Light gravity on a heavy body: a press lifts the squid a few units and it stays on screen.
		Body(squid, 0.035f);
		// Gravity takes 9.81 × 0.035, about 0.34 units a second, off the vertical speed each
		// second, and AddForce divides each push by the mass of 14.
		squid.rigidbody2D.mass = 14;
		Box(squid, 1, 1, false);
		// The tentacles stand at the scene root near the squid's x of -5, with no flames, egg or
		// pile.
		Tentacles(null, 1, new[] { -6.5f, -5.5f, -4.5f, -3.5f }, false, null, null);

		GameObject scenery = Make("Scenery", null, 0, 0);
		JetPackScroll scroll = scenery.AddComponent<JetPackScroll>();
		// Stalactites are made at x 10 and kept out of the scene, so JetPackScroll holds them as
		// templates.
		scroll.stalactiteRoof = Stalactite("StalactiteRoof", 4, 3);
		scroll.stalactiteFloor = Stalactite("StalactiteFloor", -3.5f, 2);
		GameObject floor = Make("Floor", scenery, 0, 0);
		floor.AddComponent<JetPackBgScroll>().speed = 3;
		for (int i = 1; i <= 2; i++)
		{
			GameObject tile = Make("Tile" + i, floor, 20 * (i - 1), -4.5f);
			tile.AddComponent<SpriteRenderer>().sprite = new Sprite("Tile", 20, 1);
			// Two 20-wide tiles side by side at x 0 and 20, each with a solid box.
			Box(tile, 20, 1, false);
		}
		Overlays();
	}

	static GameObject Stalactite(string name, float y, float height)
	{
		GameObject stalactite = Make(name, null, 10, y, name);
		Box(stalactite, 1, height, false);
		Host.KeepOutOfScene(stalactite);
		return stalactite;
	}

	static void Bossman(GameObject gamePlay)
	{
		Tentacles(gamePlay, 3, new[] { -4.5f, -1.5f, 1.5f, 4.5f }, false, null, null);
		GameObject boss = Make("LGMBoss", gamePlay, -10, -2.5f, "Boss0");
		LGMBoss script = boss.AddComponent<LGMBoss>();
		script.sprites = Sprites("Boss", 4);
		script.framesPerSecond = 6;
		script.hitPoints = 5;
		boss.AddComponent<AudioSource>();
		Box(boss, 1.5f, 1.5f, true);
		Body(boss, 0);
		Inactive(Make("Hit", boss, 0, 1, "Hit"));
		GameObject death = Inactive(Make("DeathSequence", boss, 0, 0, "BossGuts"));
		BossGuts guts = death.AddComponent<BossGuts>();
		guts.growSpeed = 1;
		guts.maxSizeX = 3;
		death.AddComponent<BossDeath>();
		GameObject turns = Make("TurnColliders", gamePlay, 0, 0);
		// The turn boxes have no body, so Host pairs them with the boss's body but never with each
		// other.
		Box(Make("Turn1", turns, 6, -2.5f), 1, 3, true);
		Box(Make("Turn2", turns, -6, -2.5f), 1, 3, true);
		Make("Squid", gamePlay, 0, 3.5f, "Squid");
		Overlays();
	}
}
