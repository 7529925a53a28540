using UnityEngine;

public class GameOver : MonoBehaviour {

	// Use this for initialization
	public void Start () {

		// The buttons may not exist in this scene, and then nothing is changed.
		var pauseButton = GameObject.Find("PauseButton");
	
		var muteButton = GameObject.Find("MuteButton");

		if (pauseButton == null || muteButton == null) {
			return;
		}		

		// The pause button is deactivated completely while the mute button is only hidden, so its
		// script can still run.
		pauseButton.active = false;	
		muteButton.renderer.enabled = false;

	}
	
	// Update is called once per frame
	public void Update () {
	
	}
}
