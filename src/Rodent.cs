/*
 * Drives one spawned critter. It cycles its sprite frames, walks at moveSpeed, and is removed when
 * it leaves the screen, drowns, burns, is eaten, or falls after an earthquake jump. Each scoring
 * end adds Globals.pointsPerLGM. If the score then lands exactly on a multiple of
 * Globals.eggLayScore while EggPile reports stolen eggs, it asks EggLaying to lay one. The
 * MainCamera's isEarthQuake flag switches it between walking and jumping.
 */
using UnityEngine;

[System.Serializable]
public class Rodent : MonoBehaviour {


	public Sprite[] sprites ;
	public float framesPerSecond;
	public bool isDrowning = false ;
	public bool isBurning = false ;
	public bool isNuked = false ;
	public float moveSpeed ;
	public bool isEaten = false ;

	private SpriteRenderer spriteRenderer ;
	private Camera mainCamera ;

	private float leftScreenLimit = -15 ;
	private float rightScreenLimit = 10 ;

	private bool isJumping = false ;

	private float jumpForce = 200 ;
	private float fallLimit = -4 ;

	private Vector3 screenBottomRight ;

	private EggLaying eggLaying ;
	private EggPile eggPile ;
	
	// Use this for initialization
	public void Start () {

		// Each spawn sets the shared Squeak pitch to the normal pitch plus up to 0.3 either way.
		GameObject.Find ("Squeak").audio.pitch = 1 + Random.Range (-0.3f, 0.3f) ;

		spriteRenderer = renderer as SpriteRenderer ;

		mainCamera = GameObject.Find ("Main Camera").camera ;
		eggPile = (EggPile)GameObject.Find ("EggPile").GetComponent (typeof(EggPile)) ;
		Vector3 position = transform.position ;
		// Every critter starts at x = 10, whatever the spawner's position.
		position.x = 10 ;
		transform.position = position ;
		screenBottomRight = Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width, 0, 0)) ;

		eggLaying = (EggLaying)GameObject.Find ("EggLaying").GetComponent (typeof(EggLaying)) ;

	}
	
	// Update is called once per frame
	public void Update () {
		animate () ;
		move () ;

	}

	public  void animate () {
		// The frame index comes from level time: at 8 frames per second and 2.3 s it is 18, and
		// with 4 sprites 18 % 4 = 2.
		int index = (int)(Time.timeSinceLevelLoad * framesPerSecond);
		index = index % sprites.Length;
		spriteRenderer.sprite = sprites[index];
		if (isBurning) {
			Color color = spriteRenderer.color ;
			// A burning critter fades by full alpha per second, and Burn destroys it after 1.5 s.
			color.a -= 1 * Time.deltaTime ;
			spriteRenderer.color = color ;
		}
	}

	public void move () {
		if (isBurning) return ;

		if (((MainCamera)mainCamera.GetComponent (typeof(MainCamera))).isEarthQuake) {
			// Only critters left of the screen's right edge jump, once each, with gravity switched
			// on.
			if (transform.position.x < screenBottomRight.x) 
			{
				if (!isJumping) {
					isJumping = true ;
					rigidbody2D.AddForce (Vector3.up * jumpForce) ;
					gameObject.rigidbody2D.gravityScale = 1 ;
				}
			}
		}
		else {
			if (isJumping) {
				// After the quake, a jumper that has fallen below y -4 scores and is removed.
				if (transform.position.y < fallLimit) {

					Globals.score += Globals.pointsPerLGM ;
					// The check is exact equality after adding, so a score that passes over a
					// multiple lays nothing.
					if (Globals.score % Globals.eggLayScore == 0) 
						if (eggPile.eggsStolen > 0) eggLaying.LayEgg() ;

					Destroy (gameObject) ;
				}
			}


			// Jumping critters no longer walk and only fall under physics.
			if (((MainCamera)mainCamera.GetComponent (typeof(MainCamera))).isEarthQuake || isJumping) return ;

			if (moveSpeed < 0) {
				if (transform.localRotation.z != 0) { // hack to prevent unexplained R-L flipping
					Quaternion rotation = transform.localRotation ;
					rotation.z = 0 ;
					transform.localRotation = rotation ;
				}
			}

			Vector3 position = transform.position ;
			position.x += moveSpeed * Time.deltaTime ;
			transform.position = position ;

			
			// Drowning critters are carried right at speed 12 and removed past x 10. Any critter
			// is removed past x -15.
			if (isDrowning) {if (transform.position.x > rightScreenLimit) {
					Destroy (gameObject) ;
				}
			}

			if (transform.position.x < leftScreenLimit) {
				Destroy (gameObject) ;

			}
				
		}
	}

	public void OnTriggerEnter2D (Collider2D collider) {
		
		// The isDrowning check makes a flood score each critter only once.
		if (collider.gameObject.name.StartsWith ("Flood") && !isDrowning) {
			isDrowning = true ;
			moveSpeed = 12 ;
			Quaternion rotation = transform.localRotation ;
			rotation.z = 0.4f ;
			transform.localRotation = rotation ;
			audio.Play () ;
			
			Globals.score += Globals.pointsPerLGM ;
			if (Globals.score % Globals.eggLayScore == 0)
				if (eggPile.eggsStolen > 0) eggLaying.LayEgg() ;

		}
	}

	public void Burn () {
		isBurning = true ;
		Color color = spriteRenderer.color ;
		color.g = 0 ;
		color.b = 0 ;
		spriteRenderer.color = color ;
		
		Globals.score += Globals.pointsPerLGM ;
		if (Globals.score % Globals.eggLayScore == 0)  {
			if (eggPile.eggsStolen > 0) eggLaying.LayEgg() ;
		}

		Destroy (gameObject, 1.5f) ;
		transform.Find ("BurnSound").gameObject.active = true ;
	}

	public void Eaten () {
		isEaten = true ;
		Destroy (gameObject, 0.3f) ;
		moveSpeed = 0 ;
		
		// An eaten critter stops, tips over unless it is a chicken, and vanishes after 0.3 s
		// without scoring here.
		if (!gameObject.name.Contains("Chicken")) {
			Quaternion rotation = transform.localRotation ;
			rotation.z = -.707f ;
			transform.localRotation = rotation ;
		}
	}

}
