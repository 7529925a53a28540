/*
 * Handles menu buttons on the intro, controls and completion screens, each picked by the object's
 * name. A key, a pad button or a touch on the button plays its sound and enables its Animator. 1.5
 * seconds later, ResetTouch opens a web page or loads the scene for that name. Progress is kept in
 * the LevelReached player preference, which Continue reads and doRestart sets back to Level1.
 */
using UnityEngine;

public class IntroButton : MonoBehaviour {

	public string startLevel;

	private bool isTouched;

	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
	
		if (isTouched) {
			return;
		} 

		// isTouched ignores further input until ResetTouch clears it.
		if (isKeyPress() || isTouch()) {
			isTouched = true;
			audio.Play();

			Animator action = (Animator) GetComponent(typeof(Animator));
			action.enabled = true;
	
			Invoke("ResetTouch",1.5f);
		}
	}

	public void ResetTouch() {

		Animator action = (Animator) GetComponent(typeof(Animator));
		action.enabled = false;

		if (gameObject.name == "Web") {
			Application.OpenURL("http://www.studio.example");
		}

		if (gameObject.name == "StartGame") {
			Application.LoadLevel("LevelSelect");
		}
	
		if (gameObject.name == "Controls") {
			Application.LoadLevel("Controls");
		}


		if (gameObject.name == "Start") {
			Application.LoadLevel("Level1");
		}

		if (gameObject.name == "ReStart") {
			doRestart();
		}

		// Continue steps from Controls to Controls2 to the intro scene and restarts from
		// Completion. Anywhere else it loads the saved level, or Level1 when none is saved.
		if (gameObject.name == "Continue") {
			if (Application.loadedLevelName == "Controls2") {
				Application.LoadLevel("IntroFlapFlap");
				return;				
			}
			
			if (Application.loadedLevelName == "Controls") {
				Application.LoadLevel("Controls2");
				return;
			}

			if (Application.loadedLevelName == "Completion") {
				doRestart();
				return;
			}

			var level = PlayerPrefs.GetString("LevelReached");

			if (level == string.Empty) {
				level = "Level1";
			}

			Application.LoadLevel(level);
		}	

		// The Continue branches return before this line, so the flag stays set while their scene
		// loads.
		isTouched = false;		
	}

	public void doRestart() {
		PlayerPrefs.SetString("LevelReached","Level1");
		PlayerPrefs.Save();

		Application.LoadLevel("LevelSelect");	
	}

	public bool isKeyPress() {
		if (gameObject.name == "Web") {
			if (Input.GetKeyDown(KeyCode.W) ||
				fireButton()) {
				return true;			
			}
		}
		
		if (gameObject.name.StartsWith("Controls")) {
			if (Input.GetKeyDown(KeyCode.C) || 
		        fireButton()) {			   
				return true;			
			}
		}

		// This prefix test matches both Start and StartGame.
		if (gameObject.name.StartsWith("Start")) {
			if (Input.GetKeyDown(KeyCode.S) ||
			    fireButton() ||
				Input.GetKeyDown(Globals.StartButton)) {
				return true;
			}
		}
		
		if (gameObject.name == "Continue") { 
			if (Input.GetKeyDown(KeyCode.C) || 
			 	fireButton() ||
				Input.GetKeyDown(Globals.StartButton))
				return true;
		}

		if (gameObject.name == "ReStart") { 
			if (Input.GetKeyDown(KeyCode.R) || 
			 	fireButton() ||  
				Input.GetKeyDown(KeyCode.Escape) ||
			    Input.GetKeyDown(Globals.CircleButton)) {				
				return true;		
			}
		}


		return false;
	}

	public bool fireButton() {
		MenuSelect menuSelect = GetComponent(typeof(MenuSelect)) as MenuSelect;
		if (menuSelect != null && !menuSelect.isSelected) {
			return false;
		}

		return (
			Input.GetKeyDown(KeyCode.Space) ||
			Input.GetKeyDown(KeyCode.LeftControl) ||
			Input.GetKeyDown(KeyCode.Return) ||
			Input.GetKeyDown(Globals.XButton)
		);
	}

	public bool isTouch() {

		// Only the first began touch that hits any collider decides; hitting another object
		// returns false without checking later touches.
		for (var i = 0; i < Input.touchCount; ++i) {
			if (Input.GetTouch(i).phase == TouchPhase.Began) {
				RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.GetTouch(i).position), Vector2.zero);
				if (hit) {
					return (hit.transform.gameObject.name == gameObject.name);		
				}
			}
		}
		return false;
	}	

}
