/*
 * Drives the Quit and Continue buttons of the game-over screen, chosen by the object's name. A
 * key, a pad button or a touch on the button plays its sound and enables its Animator. 1.5 seconds
 * later, ResetTouch sets the score to zero and loads the intro scene or replays Globals.thisLevel.
 */
using UnityEngine;

public class GameOverButton: MonoBehaviour {

	private bool isTouched;

	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
			
		// Further presses are ignored while the 1.5-second delay runs.
		if (isTouched) {
			return;
		} 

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

		isTouched = false;

		Globals.score = 0;

		if (gameObject.name == "Quit") {
			Application.LoadLevel("IntroFlapFlap");
			return;
		}

		if (gameObject.name == "Continue") {
			Application.LoadLevel(Globals.thisLevel);
			return;
		}
	}

	public bool isKeyPress() {
		if (gameObject.name == "Quit") {
			if (Input.GetKeyDown(KeyCode.Q) ||
			   fireButton() ||
			   Input.GetKeyDown(KeyCode.Escape))
			return true;
		}
		
		if (gameObject.name == "Continue") { 
			if (Input.GetKeyDown(KeyCode.C) || 
			 	fireButton() ||
				Input.GetKeyDown(Globals.StartButton))
				return true;
		}


		return false;
	}

	public bool fireButton() {
		// When a MenuSelect is attached, the shared fire keys count only while it is selected;
		// without one they always count.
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

		// Only the first began touch that hits any collider decides; a hit on another object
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
