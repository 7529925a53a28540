/*
 * Toggles game sound from a corner button and saves the choice under the "Mute" PlayerPrefs key,
 * so Start restores it. It toggles on M, the Globals triangle key, a touch on the button, or a
 * fire key while its MenuSelect is selected. Each toggle disables input for half a second.
 */
using UnityEngine;

[System.Serializable]
public class MuteButton : MonoBehaviour {

	public Sprite[] sprites ;
	public bool isMute = false ;

	private Vector3 buttonPosition ;
	private GUIText debugText ;
	private bool buttonDisabled = false  ;

	private SpriteRenderer spriteRenderer ;

	// Use this for initialization
	public void Start () {
		// The button sits at the bottom-right screen corner, nudged 0.1 left and up, at z -9.
		buttonPosition =  Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,0,0)) ;
		transform.position = buttonPosition ;
		Vector3 position = transform.position ;
		position.x -= 0.1f ;
		position.y += 0.1f ;
		position.z = -9 ;
		transform.position = position ;

		spriteRenderer = renderer as SpriteRenderer ;
		// doMute flips isMute from its false default, so a saved 1 restores the muted sprite and
		// volume. A missing key reads as 0 and leaves full volume.
		if (PlayerPrefs.GetInt ("Mute") == 1) doMute () ;
		if (PlayerPrefs.GetInt ("Mute") == 0) audio.volume = 1 ;
	}
	
	// Update is called once per frame
	public void Update () {
		if (buttonDisabled) return ;
		checkTouch () ;
		if (Input.GetKeyDown (KeyCode.M) || Input.GetKeyDown (Globals.TriangleButton) || fireButton()) doMute () ;

	}


	public bool fireButton() {
		MenuSelect menuSelect = GetComponent(typeof(MenuSelect)) as MenuSelect ;
		if (menuSelect == null) return false ;

		// Fire keys count only while this object's menu item is the selected one.
		if (menuSelect != null && (!menuSelect.isSelected)) return false  ;
		return Input.GetKeyDown (KeyCode.Space) ||  Input.GetKeyDown (KeyCode.LeftControl) ||  Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown(Globals.XButton) ;
	}

	public void checkTouch () {

		for (var i = 0; i < Input.touchCount; ++i) {
			if (Input.GetTouch(i).phase == TouchPhase.Began) {
				RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.GetTouch(i).position), Vector2.zero);
			
				if (hit && hit.transform.gameObject.name == this.gameObject.name) {
					doMute() ;
				}
			}
		}
	}

	public void doMute () {
		buttonDisabled = true ;
		Invoke ("enableButton", 0.5f) ;
		isMute = !isMute ;
		// Sprite 0 shows sound on and sprite 1 shows muted.
		spriteRenderer.sprite = sprites[(isMute==false) ? 0 : 1] ;
		audio.volume = (isMute==true) ? 0 : 1 ;
		PlayerPrefs.SetInt ("Mute", isMute==false ? 0 : 1) ;
	}

	public void enableButton () {
		buttonDisabled = false ;
	}
}
