/*
 * Counts eggs taken by objects whose names begin with LGM and hides or shows the numbered Egg
 * children to match. A touch from an LGM that isn't drowning raises eggsStolen and hides that egg,
 * if the count is below eggCount and no Shield child is active. Reaching eggCount schedules
 * gameOver. Shield shows the shield for a set time, plays its exit animation and hides it one
 * second later.
 */
using UnityEngine;

public class EggPile : MonoBehaviour {

	public GUIText debugText;

	public int eggsStolen = 0;

	public AudioClip swipe;

	public int eggCount = 10;

	public bool wasLastEgg = false;

	public GameObject shield;

	// Use this for initialization
	public void Start () {
		shield = transform.Find("Shield").gameObject;
	}
	
	// Update is called once per frame
	public void Update () {
	

	}

	public void OnTriggerEnter2D (Collider2D collider) {

		if (collider.gameObject.name.StartsWith("LGM")) {

			LGM lgm = (LGM) collider.gameObject.GetComponent(typeof(LGM));

			if (lgm.isDrowning) { 
				return;	
			}
	
			if (eggsStolen == eggCount) {
				return;
			}	

			if (transform.Find("Shield").active) {
				return;
			}

			eggsStolen ++;

			transform.FindChild("Egg" + eggsStolen).gameObject.SetActive(false);

			audio.PlayOneShot(swipe);

			if (eggsStolen >= eggCount) {
				Invoke("gameOver",5);
			}
		}

	}

	public void PileEgg() {			
		if (eggsStolen < 0) {
			return;
		}
		
		// Example: EggLaying lowered eggsStolen from 3 to 2, so Egg3 is shown again.
		if(transform.FindChild("Egg" + (eggsStolen + 1)) == null) {
			Debug.Log("???" + eggsStolen);
		} else {
			transform.FindChild("Egg" + (eggsStolen + 1)).gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// The count is checked again after the five-second delay, so an egg laid back during that time
	/// keeps the level going.
	/// </summary>
	public void gameOver() {
		if (eggsStolen >= eggCount) {
			Application.LoadLevel("GameOver");
		}
	}

	public void Shield(float duration) {
		shield.active = true;
		Invoke("RemoveShieldAnimation", duration);
	}

	public void RemoveShieldAnimation() {
		Animator action = (Animator) shield.GetComponent(typeof(Animator));
		shield.audio.Play();
		action.Play("EggShieldOut");
		Invoke("RemoveShield",1);
	}

	public void RemoveShield() {
		shield.active = false;
	}
}
