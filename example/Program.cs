using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: the engine's host part. It registers the scenes, loads the first, runs 60 frames a
/// second and reads typed input, one command a line: wait S, key NAME, touch X Y, axis NAME V, show.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		int bonus = 0;
		string first = "IntroFlapFlap";
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--bonus") bonus = int.Parse(args[++i]);
			else first = args[i];
		}
		Scenes.Register(bonus);
		Host.Load(first);
		string line;
		while ((line = Console.ReadLine()) != null) Run(line.Trim());
		PlayerPrefs.Save();
	}

	public static void Run(string command)
	{
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		string rest = string.Join(" ", words.Skip(1));
		switch (words[0])
		{
			case "wait":
				for (int frames = (int) Math.Round(Number(words[1]) * 60); frames > 0; frames--) Host.Frame(1 / 60f);
				break;
			case "key":
				Host.PressKey(rest);
				break;
			case "touch":
				Host.BeginTouch(Number(words[1]), Number(words[2]));
				break;
			case "axis":
				Host.HoldAxis(words[1], Number(words[2]));
				break;
			case "show":
				Console.WriteLine("scene " + Application.loadedLevelName);
				foreach (GameObject shown in Host.objects)
				{
					SpriteRenderer sprite = shown.renderer as SpriteRenderer;
					if (!shown.active || sprite == null || !sprite.enabled || sprite.sprite == null) continue;
					Vector3 at = shown.transform.position;
					Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2:0.00} {3:0.00}", shown.name, sprite.sprite.name, at.x, at.y));
				}
				break;
			default:
				Console.WriteLine("unknown command: " + command);
				break;
		}
	}

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}
}
