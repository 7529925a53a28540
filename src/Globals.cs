/*
 * Holds static score, level and input settings shared across scenes. Start loads the saved high
 * score and saves it every two seconds once it has been beaten. Update tracks the high score and
 * loads LevelClear when the points earned since this scene started reach levelPassScore.
 */
using UnityEngine;

public class Globals : MonoBehaviour {

	public static int score;

	public static int hi;

	public static bool hiScoreAcheived = false;

	public static int levelStartScore = 0;

	public static int levelPassScore = 0;

	public static string nextLevel;

	public static string thisLevel;

	public static int themeIndex = 0;

	public static bool isTestMode = false;

	public static int eggLayScore = 200;

	// Points
	public static int pointsPerLGM = 10;
	public static int pointsPerRodent = 20;

	public static float bonusMinTime = 20;
	public static float bonusMaxTime = 30;
	
	public static float rodentMinTime = 10;
	public static float rodentMaxTime = 20;

	public static float lgmMinSpeed = 2;
	public static float lgmMaxSpeed = 14;

	public static string SquareButton = "joystick button 2";
	public static string XButton = "joystick button 0";
	public static string CircleButton = "joystick button 1";	
	public static string TriangleButton = "joystick button 3";	
	public static string StartButton = "joystick button 7";	
	
	public static string UpButton = "joystick button 8";	
	public static string LeftButton = "joystick button 11";	
	public static string RightButton = "joystick button 9";	
	public static string DownButton = "joystick button 10";	

	// Use this for initialization
	public void Start () {
		hiScoreAcheived = false;

		hi = PlayerPrefs.GetInt("Hi");
		
		InvokeRepeating("SaveHi",2,2);

		// The score carries over between levels, so the points for this level are measured from
		// here.
		levelStartScore = score;
	}

	public void Update() {
		if (score > hi) {
			hi = score;
			hiScoreAcheived = true;
		}

		if (Application.loadedLevelName.StartsWith("Bossman")) {
			return;
		}

		// Example: with levelStartScore 300, levelPassScore 200 and score 500, this gives 200,
		// which loads LevelClear. Bossman scenes and the GameOver and LevelClear scenes skip this
		// check.
		var levelScore = score - levelStartScore;

		if (levelScore >= levelPassScore 
		    && Application.loadedLevelName != "GameOver"
		    && Application.loadedLevelName != "LevelClear") {
			Application.LoadLevel("LevelClear");
		}
	}

	public void SaveHi() {
		if (hiScoreAcheived) {
			PlayerPrefs.SetInt("Hi",hi);
		}
	}
}
