/*
 * Turns a set of sprites into a menu where one item at a time is selected and pulses in
 * brightness, while the others sit at half brightness. Selection moves by touch, by the axes, or
 * by the Globals direction keys, and passes to a linked neighbour through SelectItem. SelectItem
 * sets isSelecting for half a second, so one press or a held stick moves only one step. MuteButton
 * reads isSelected before it accepts a fire key.
 */
using UnityEngine;

[System.Serializable]
public class MenuSelect : MonoBehaviour {

	public  bool isSelected ;
	public  bool isSelecting ;

	public  MenuSelect nextMenuItem ;
	public  MenuSelect previousMenuItem ;
	public  MenuSelect leftMenuItem ;
	public  MenuSelect rightMenuItem ;

	public  bool isUpDown = false ;

	private SpriteRenderer spriteRenderer ;

	private float fadeSpeed = 2.0f ;
	private float selectDelay = 0.5f ;

	private MenuSelect[] allMenuSelects ;

	// Use this for initialization
	public void Start () {

		// FindObjectsOfTypeAll also returns inactive objects, so hidden items are dimmed and
		// deselected too.
		allMenuSelects = Resources.FindObjectsOfTypeAll (typeof(MenuSelect)) as MenuSelect[] ;

		spriteRenderer = renderer as SpriteRenderer ;
		if (this.gameObject.name == "MuteButton") {
			if (Application.loadedLevelName == "LevelSelect") {

				string levelReached = PlayerPrefs.GetString ("LevelReached") ;

				// If no progress is saved, or only Level1 is reached, moving up or left from the
				// mute button leads to the Start item.
				if (levelReached == "" || levelReached == "Level1") {

					GameObject startGame = GameObject.Find("Start") ;
					previousMenuItem = startGame.GetComponent(typeof(MenuSelect)) as MenuSelect ;
					leftMenuItem = previousMenuItem ;
				}
			}

		}
	}
	
	// Update is called once per frame
	public void Update () {
		if (isTouch()) {
			// When this item is touched, every item with a different name is dimmed and
			// deselected, and the entry with a matching name selects this item.
			for (int i=0; i<allMenuSelects.Length; i++) {

				if (allMenuSelects[i].gameObject.name != this.gameObject.name) {
					allMenuSelects[i].halfBright() ;
					allMenuSelects[i].isSelected = false ;
				}
				else {
					SelectItem() ;
				}
			}    		

		}
		if (isSelected) {
			// Each channel rises by fadeSpeed per second, and once any channel passes 1,
			// halfBright drops all three back to 0.5. From 0.5 at 2.0 per second this takes about
			// 0.25 s, so the item pulses about four times a second.
			Color color = spriteRenderer.color ;
			color.r += fadeSpeed * Time.deltaTime ;
			spriteRenderer.color = color ;
			if (spriteRenderer.color.r > 1) halfBright() ;
			color = spriteRenderer.color ;
			color.g += fadeSpeed * Time.deltaTime ;
			spriteRenderer.color = color ;
			if (spriteRenderer.color.g > 1) halfBright() ;
			color = spriteRenderer.color ;
			color.b += fadeSpeed * Time.deltaTime ;
			spriteRenderer.color = color ;
			if (spriteRenderer.color.b > 1) halfBright() ;

			// Input is ignored until clearSelecting runs, so the newly selected item does not pass
			// the selection on during the same press. Each return limits a frame to one step.
			if (!isSelecting) {
				if (Input.GetAxis("Horizontal") > 0.3f || Input.GetKeyDown (Globals.RightButton)) {
					if (rightMenuItem != null) {
				
						isSelected = false ;
						rightMenuItem.SelectItem() ;
						halfBright() ;
						return ;
					}
				}
				if (Input.GetAxis("Horizontal") < -0.3f || Input.GetKeyDown (Globals.LeftButton)) {
					if (leftMenuItem != null) {
				
						isSelected = false ;
						leftMenuItem.SelectItem() ;
						halfBright() ;
						return ;
					}
				}
				if (Input.GetAxis("Vertical") > 0.3f|| Input.GetKeyDown (Globals.UpButton)) {
					if (previousMenuItem != null) {
				
						isSelected = false ;
						previousMenuItem.SelectItem() ;
						halfBright() ;
						return ;
					}
				}
				if (Input.GetAxis("Vertical") < -0.3f || Input.GetKeyDown (Globals.DownButton)) {
					if (nextMenuItem != null) {

						isSelected = false ;
						nextMenuItem.SelectItem() ;
						halfBright() ;
					}
				}

			}
		}

	
	}
	
	public void SelectItem() {
		isSelected = true ;
		isSelecting = true ;
		Invoke ("clearSelecting", selectDelay) ;
	}
	public void clearSelecting() {
		isSelecting = false ;
	}
	public void halfBright() {
		// An item that never started, such as one hidden before its Start, has no renderer yet.
		if (spriteRenderer == null) spriteRenderer = renderer as SpriteRenderer ;
		Color color = spriteRenderer.color ;
		color.r = 0.5f ;
		color.g = 0.5f ;
		color.b = 0.5f ;
		spriteRenderer.color = color ;

	}

	/// <summary>
	/// Only the first beginning touch that hits any 2D collider decides the result. The
	/// zero-direction raycast tests the point under the touch, and the test passes when the hit
	/// object's name matches this one.
	/// </summary>
	public bool isTouch() {
		for (var i = 0; i < Input.touchCount; ++i) {
			if (Input.GetTouch(i).phase == TouchPhase.Began) {
				RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.GetTouch(i).position), Vector2.zero);
			
				if (hit) {
					return hit.transform.gameObject.name == this.gameObject.name ;
				}
			}
		}
		return false ;
	}
}
