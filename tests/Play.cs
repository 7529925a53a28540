using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads a scene through the example's builders with fresh game state, and drives it as the start does.</summary>
static class Play
{
	public static void Start(string scene, int bonus = 0, string levelReached = "")
	{
		Time.timeScale = 1;
		Globals.score = Globals.hi = Globals.levelStartScore = 0;
		Globals.hiScoreAcheived = false;
		Globals.lgmMinSpeed = 2;
		Globals.lgmMaxSpeed = 14;
		Globals.bonusMinTime = 20;
		Globals.bonusMaxTime = 30;
		Globals.rodentMinTime = 10;
		Globals.rodentMaxTime = 20;
		PlayerPrefs.SetString("LevelReached", levelReached);
		PlayerPrefs.SetInt("Mute", 0);
		PlayerPrefs.SetInt("Hi", 0);
		Scenes.Register(bonus);
		Host.Load(scene);
	}

	/// <summary>Runs commands of the start's typed input.</summary>
	public static void Run(params string[] commands)
	{
		foreach (string command in commands) Program.Run(command);
	}

	/// <summary>Runs frames until the condition holds, for at most the given seconds.</summary>
	public static void Until(Func<bool> condition, float seconds)
	{
		for (int frames = (int) (seconds * 60); frames > 0 && !condition(); frames--) Host.Frame(1 / 60f);
		Assert.True(condition());
	}

	public static string Scene { get { return Application.loadedLevelName; } }

	public static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	public static T Get<T>(string name) where T : Component
	{
		return (T) GameObject.Find(name).GetComponent(typeof(T));
	}

	public static T[] All<T>() where T : Component
	{
		return Resources.FindObjectsOfTypeAll(typeof(T)).Cast<T>().Where(c => c.gameObject.active).ToArray();
	}

	public static string Sprite(string name)
	{
		Sprite sprite = (Find(name).renderer as SpriteRenderer).sprite;
		return sprite == null ? null : sprite.name;
	}

	public static string Digits(string score)
	{
		string shown = "";
		foreach (Transform digit in Find(score).GetComponentsInChildren(typeof(Transform)))
			if (digit.name.StartsWith("Digit") && (digit.renderer as SpriteRenderer).sprite != null) shown += (digit.renderer as SpriteRenderer).sprite.name;
		return shown;
	}

	/// <summary>Starts a level with a forced bonus that comes at 0.5 s, and drops the claw above it.</summary>
	public static void CollectBonus(string level, int type)
	{
		Start(level, type);
		Globals.bonusMinTime = Globals.bonusMaxTime = 0.5f;
		Globals.lgmMinSpeed = Globals.lgmMaxSpeed = 2;
		Globals.rodentMinTime = Globals.rodentMaxTime = 12;
		Run("wait 0.6");
		Run("key " + Get<Bonus>("Bonus(Clone)").tentacle, "wait 1");
	}
}
