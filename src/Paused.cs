/*
 * Runs on a child of the pause overlay while paused. It pulses its own scale and waits for P, the
 * Globals start key, or a touch on itself. Resuming restores timeScale, restarts audio on the
 * overlay's parent, and restores the mute button's volume unless muted. It then fades the overlay
 * out and deactivates it after a second.
 */
using UnityEngine;

[System.Serializable]
public class Paused : MonoBehaviour {


	private GameObject muteButton ;
	private MuteButton muteButtonScript ;
	private float unPausedTime ;
	private float pausedTime ;
	private float pausedDeltaTimePrevious ;
	private SpriteRenderer overlaySpriteRenderer ;

	private float scaleSize = -0.025f ;
	private float minXScale = 0.02f ;
	private float maxXScale = 0.03f ;

	// Use this for initialization
	public void Start () {
		Debug.Log ("Paused!!") ;
		muteButton = GameObject.Find ("MuteButton") ;
		muteButtonScript = muteButton.GetComponent(typeof(MuteButton)) as MuteButton ;
		pausedDeltaTimePrevious = Time.realtimeSinceStartup ;
		overlaySpriteRenderer = transform.parent.gameObject.renderer as SpriteRenderer ;
	}
	
	// Update is called once per frame
	public void Update () {
		checkTouch () ; 
		if (Input.GetKeyDown (KeyCode.P)) doUnPause () ;
		if (Input.GetKeyDown (Globals.StartButton)) doUnPause () ;

		if (Time.timeScale == 0) {
			// This step uses real time against the previous frame, because Time.deltaTime stays
			// zero while paused.
			float deltaPausedTime = Time.realtimeSinceStartup - pausedDeltaTimePrevious ;
			pausedDeltaTimePrevious = Time.realtimeSinceStartup ;

			Vector3 scale = transform.localScale ;
			// scaleSize starts negative, so the scale grows at 0.025 per second until x passes
			// 0.03. The sign then flips and it shrinks to 0.02. Only x is clamped at each turn.
			scale.x -= deltaPausedTime * scaleSize ;
			scale.y -= deltaPausedTime * scaleSize ;
			transform.localScale = scale ;

			if (transform.localScale.x > maxXScale) {

				scaleSize *= -1 ;
				scale = transform.localScale ;
				scale.x = maxXScale ;
				transform.localScale = scale ;

			}

			if (transform.localScale.x < minXScale) {

				scaleSize *= -1 ;
				scale = transform.localScale ;
				scale.x = minXScale ;
				transform.localScale = scale ;

			}


		}

		if (Time.timeScale == 1) {
			if (overlaySpriteRenderer.color.a > 0) {
				// As in the fade-in, each step is the full time since resuming, so the fade speeds
				// up. finishPause deactivates the overlay after one second either way.
				float deltaPlayTime = Time.realtimeSinceStartup - unPausedTime ;

				float alpha = overlaySpriteRenderer.color.a - deltaPlayTime * 0.2f ;
			
				overlaySpriteRenderer.color = new Color (
					overlaySpriteRenderer.color.r,
					overlaySpriteRenderer.color.g,
					overlaySpriteRenderer.color.b,
					alpha) ;
			}
		}
	}

	public void checkTouch () {
		for (var i = 0; i < Input.touchCount; ++i) {
			if (Input.GetTouch(i).phase == TouchPhase.Began) {
				RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.GetTouch(i).position), Vector2.zero);
			
				if (hit && hit.transform.gameObject.name == this.gameObject.name) {
					doUnPause() ;
				}
			}
		}
	}

	public void doUnPause () {

		Time.timeScale = 1 ;
		transform.parent.parent.audio.Play() ;
		// Invoke counts scaled time, so it fires only because timeScale is already back to 1.
		Invoke ("finishPause", 1) ;

		unPausedTime = Time.realtimeSinceStartup ;

		if (!muteButtonScript.isMute ) muteButton.audio.volume = 1 ;

	}

	public void finishPause () {
		transform.parent.gameObject.active = false ;
	}
}
