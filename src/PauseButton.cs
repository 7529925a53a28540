/*
 * Pauses the game by setting Time.timeScale to 0 and activating an overlay, whose child Paused
 * script handles resuming. While paused, it fades the overlay in using real time, because frame
 * delta time is zero once timeScale is 0.
 */
using UnityEngine;

[System.Serializable]
public class PauseButton : MonoBehaviour {

	public GameObject overlay ;
	private Vector3 buttonPosition ;
	private GUIText debugText ;
	private GameObject muteButton ;
	private SpriteRenderer overlaySpriteRenderer ;
	private float pausedTime ;
	// Use this for initialization
	public void Start () {
		overlaySpriteRenderer = overlay.renderer as SpriteRenderer ;
		Color overlayColor = overlaySpriteRenderer.color ;
		overlayColor.a = 0 ;
		overlaySpriteRenderer.color = overlayColor ;
		// The button sits at the bottom-left screen corner, nudged 0.1 right and up, at z -9.
		buttonPosition = Camera.main.ScreenToWorldPoint(new Vector3(0,0,0)) ;
		transform.position = buttonPosition ;
		Vector3 position = transform.position ;
		position.x += 0.1f ;
		position.y += 0.1f ;
		position.z = -9 ;
		transform.position = position ;
	}
	
	// Update is called once per frame
	public void Update () {

		checkTouch () ; 
		if (Input.GetKeyDown (KeyCode.P)) doPause () ;
		if (Input.GetKeyDown (Globals.StartButton)) doPause () ;

		if (Time.timeScale == 0) {
			if (overlaySpriteRenderer.color.a < 0.75f) {
				float deltaPlayTime = Time.realtimeSinceStartup - pausedTime ;

				// Each step adds the whole time since pausing, so the steps grow: half a second
				// in, a frame adds 0.1, and one second in, it adds 0.2. Fading stops once alpha
				// reaches 0.75.
				float alpha = overlaySpriteRenderer.color.a + deltaPlayTime * 0.2f ;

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
					doPause() ;
				}
			}
		}
	}
	public void doPause () {
		// The overlay stays active through the one-second fade after resuming. A pause is also
		// refused while a game-over overlay exists.
		if (overlay.active) return ;
		if (GameObject.Find("GameOverOverlay") != null) return ;
		overlay.active = true ;

		Paused paused = overlay.GetComponentInChildren (typeof(Paused)) as Paused ;
		// Calling Start directly resets the Paused script's timing reference and lookups on every
		// pause, not only on first activation.
		paused.Start () ;

		pausedTime = Time.realtimeSinceStartup ;
		muteButton = GameObject.Find ("MuteButton") ;
		muteButton.audio.volume = 0 ;
		Time.timeScale = 0 ;

	}
}
