/*
 * Animates one stolen egg being laid back on the pile. LayEgg starts a lay when EggPile has stolen
 * eggs and takes one off eggsStolen. Update then calls move each frame, which lowers the parent
 * tube to minTubeY, plays the sound, raises the tube again after Retract, and grows and drops the
 * egg meanwhile. When the egg touches the object named EggPile, Reset restores the position and
 * scale saved in Start and EggPile.PileEgg shows the egg again. A second later StopLaying clears
 * the flags so the next lay can start.
 */
using UnityEngine;

public class EggLaying : MonoBehaviour
{

    public bool isLaying = false;

    public bool isRetracting = false;
	private float eggTubeSpeed = 1.5f;

	private float moveSpeed = 3.5f;

	private float scaleXSpeed = 1.1f;
	private float scaleYSpeed = 2.5f;

	private float maxYScale = 0.95f;
	private float maxXScale = 0.8f;

	private int frameIndex = 0;

	public bool hasLayed = false;

	private bool soundPlayed = false;

	public AudioClip laySound;

	private float minTubeY = -2.57f;

	float originalTubeY = 0;
	float originalY = 0;
	float originalYScale = 0;
	float originalXScale = 0;

	EggPile eggPile;

	int eggToPile = 0;

	GUIText debugText;

	public void Start() {
		// The parent's start height is where retraction stops; the egg's own start values are what
		// resetPositionsAndScale restores.
		originalTubeY = transform.parent.localPosition.y;
		originalY = transform.position.y;
		originalXScale = transform.localScale.x;
		originalYScale = transform.localScale.y;

		eggPile = (EggPile) GameObject.Find("EggPile").GetComponent(typeof(EggPile));
	}
	
	// Update is called once per frame
	public void Update () {

		if (!isLaying) {
			return;
		}

		move();
		
	}

	public void LayEgg() {

		if (eggPile.eggsStolen == 0) {
			return;
		}

		// A lay that is already running defers this call by three seconds, and it keeps deferring
		// until isLaying is cleared.
		if (isLaying) {
			Invoke("LayEgg", 3);
			return;
		}

		eggToPile = eggPile.eggsStolen;

	 	isLaying = true;
	 	// This is decremented before PileEgg runs, so PileEgg's eggsStolen + 1 names the egg slot
	 	// that was just freed.
	 	eggPile.eggsStolen -= 1;
	}

	public void Retract() {
		isRetracting = true;
	}

	public void Reset() {
		soundPlayed = false;
		resetPositionsAndScale();

		Invoke("StopLaying",1);
	}

	public void StopLaying() {

		resetPositionsAndScale();

		isLaying = false;
		hasLayed = false;
		isRetracting = false;
	}

	public void resetPositionsAndScale() {
		Vector3 position = transform.position;
		position.y = originalY;
		transform.position = position;

		Vector3 scale = transform.localScale;
		scale.x = originalXScale;
		scale.y = originalYScale;
		transform.localScale = scale;
	}

	public void move() {
		if (!isRetracting) {
			if (transform.parent.localPosition.y > minTubeY) {
				Vector3 tubePosition = transform.parent.localPosition;
				tubePosition.y = tubePosition.y - (eggTubeSpeed * Time.deltaTime);
				transform.parent.localPosition = tubePosition;
			}

			// Past this point the tube is below minTubeY; soundPlayed limits the sound to one play
			// until Reset clears it.
			if(transform.parent.localPosition.y >= minTubeY) {
				return;
			}

			Invoke("Retract",0.5f);

			if (!soundPlayed) {
				audio.PlayOneShot(laySound);
				soundPlayed = true;
			}
		}

		if(isRetracting) {
			if (transform.parent.localPosition.y < originalTubeY) {
				Vector3 tubePosition = transform.parent.localPosition;
				tubePosition.y = tubePosition.y + (eggTubeSpeed * Time.deltaTime);
				transform.parent.localPosition = tubePosition;
			}
		}

		// hasLayed is set on touching the pile, which freezes the egg's growth and fall. Example:
		// scale.y grows 2.5 per second and stops at 0.95.
		if(hasLayed) {
			return;
		}

		Vector3 scale = transform.localScale;
		scale.y = scale.y + (scaleYSpeed * Time.deltaTime);
		scale.x = scale.x + (scaleXSpeed * Time.deltaTime);

		if (scale.y > maxYScale) {
			scale.y = maxYScale;
		}

		if(scale.x > maxXScale) {
			scale.x = maxXScale;
		} 

		transform.localScale = scale;

		Vector3 position = transform.position;
		position.y = position.y - (moveSpeed * Time.deltaTime);
		transform.position = position;

	}

	public void OnTriggerEnter2D (Collider2D collider) {

		if (collider.gameObject.name == "EggPile") {
			hasLayed = true;
			Reset();
	
			eggPile.PileEgg();

		}
	}
}
