using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class LGM : MonoBehaviour
{
    public Sprite[] sprites;
    public float framesPerSecond;
    //isDrowning is set to true when the LGM collides with the "Flood" (water element).
    public bool isDrowning = false;
    public bool isBurning = false;
    public bool isNuked = false;
    public int hits;
    //LGM horizontal speed
    public float moveSpeed;
    //Speed LGM goes backwards if hit with a baseball bat
    public float backSlideSpeed;

    private SpriteRenderer spriteRenderer;
    private bool hasEgg= false;
    private Camera mainCamera;
    private float rightScreenLimit= 10f;
    private bool isJumping= false;
    private float jumpForce= 200f;
    private float fallLimit= -4f;
    private Vector3 screenBottomLeft;
    private LgmSpawner lgmSpawner;
    private EggLaying eggLaying;
    private EggPile eggPile;
    private int indexOffset;
    private float originalMoveSpeed;
    private float originalYPos;

	// Use this for initialization
	public virtual void Start ()
    {
        this.spriteRenderer = transform.renderer as SpriteRenderer;
        this.mainCamera= GameObject.Find("Main Camera").camera;
        //LGM coors start at -10 (outside left of the screen)
        Vector3 startPosition= transform.position;
        startPosition.x= -10;
        transform.position= startPosition;
        moveSpeed = UnityEngine.Random.Range(Globals.lgmMinSpeed, Globals.lgmMaxSpeed);
        //If it's a nuked LGM, it goes slower
        if (isNuked) {
            // A nuked LGM always ends up slower, overwriting the random speed drawn just before.
            moveSpeed = UnityEngine.Random.Range(2f, 4f);
        }
        // Integer Range excludes the maximum, so the offset is 0 to 3.
        indexOffset= (int) Mathf.Round(UnityEngine.Random.Range(0,4));
        screenBottomLeft= Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0));
        this.lgmSpawner= (LgmSpawner) GameObject.Find("LGMSpawner").GetComponent(typeof(LgmSpawner));
        this.eggLaying= (EggLaying) GameObject.Find("EggLaying").GetComponent(typeof(EggLaying));
        this.eggPile= (EggPile) GameObject.Find("EggPile").GetComponent(typeof(EggPile));
    }

    // Update is called once per frame
	public virtual void Update ()
    {
        this.animate();
        this.move();
    }

    public virtual void animate ()
    {
        // Example: 2.6 seconds at 10 fps gives frame 26, plus offset 3 is 29, and 29 mod 4 is 1.
        int index= UnityBuiltins.parseInt(Time.timeSinceLevelLoad * this.framesPerSecond);
        //Static offset to randomize animation looping of different elements
        index += this.indexOffset;
        //Animation loops over 4 frames
        index %= 4;
        //hasEgg attribute is set by collision detection with EggPile
        if (this.hasEgg) {
            // The sprites array must hold at least 8 entries: frames 0 to 3 without an egg, 4 to 7
            // carrying one.
            index += 4;
        }
        this.spriteRenderer.sprite= this.sprites[index];
    }

    public virtual void move ()
    {
        if (this.isBurning ) {
            return;
        }
        // During an earthquake, on-screen LGMs jump once; those left of the screen edge keep no
        // jump.
        if (((MainCamera) this.mainCamera.GetComponent(typeof(MainCamera))).isEarthQuake) {
            // Jumps while still on screen during the earthquake
            if (transform.position.x> screenBottomLeft.x) {
                if (!this.isJumping) {
                    //Apply a force in y-axis & gravity to make it jump
                    this.isJumping= true;
					this.rigidbody2D.AddForce(Vector3.up * jumpForce);
                    //Gravity is disabled (0) when it hits the common, non burning LGMs
					gameObject.rigidbody2D.gravityScale= 1;
                }
            }
        } else {
            // A jumping LGM only scores after it falls below fallLimit, and is then destroyed.
            if (this.isJumping) {
                //Lgm starts falling downwards, and when reaches "fallLimit" it is destroyed
                if (transform.position.y < fallLimit) {
                    Globals.score += Globals.pointsPerLGM;
                    // An egg is laid back only when the new score is an exact multiple of
                    // eggLayScore, so point values must be able to land on those multiples.
                    if (Globals.score % Globals.eggLayScore == 0) {
                        if (this.eggPile.eggsStolen > 0) {
                            this.eggLaying.LayEgg();
                        }
                    }
                    GameObject.Destroy(gameObject);
                }
			}
            // Horizontal movement pauses for the whole earthquake and for any jumping LGM.
            if (((MainCamera) this.mainCamera.GetComponent(typeof(MainCamera))).isEarthQuake || this.isJumping) {
                return;
            }
            Vector3 position= transform.position;
            // Slow motion scales only forward movement to a fifth; a backslide after a hit, with
            // negative speed, runs at full speed.
            position.x= transform.position.x  + (moveSpeed > 0 ? moveSpeed * Time.deltaTime * (!this.lgmSpawner.isSlowMo ? 1 : 0.2f) : moveSpeed * Time.deltaTime);
            transform.position= position;
            //If LGM has reached the end of the screen, it is destroyed after running in front of the trees.
            if (transform.position.x > rightScreenLimit) {
                GameObject.Destroy(gameObject);
            }
        }
    }

    public virtual void OnTriggerEnter2D (Collider2D collider)
    {
        //If in contact with the water element (Flood). Not actually a collider, but Trigger = true on collider2D of Flood
        if ((collider.gameObject.name.StartsWith("Flood")) && !this.isDrowning) {
            this.isDrowning= true;
            //Move the LGM & Egg it is holding at a faster speed
            moveSpeed= 12f;
            //Tilt the LGM a bit
            Quaternion localRotation = transform.localRotation;
			localRotation.z= 0.4f;
			transform.localRotation= localRotation;
            audio.Play();
            //Add the LGM points to the score
            Globals.score += Globals.pointsPerLGM;
            if (Globals.score % Globals.eggLayScore == 0) {
                if (this.eggPile.eggsStolen > 0) {
                    this.eggLaying.LayEgg();
                }
            }
        }
        //If it comes in contact with the EggPile game object, the LGM picks up an egg
        if (collider.gameObject.name  == "EggPile") {
            //A drowning LGM does not pick up the egg
            if (this.isDrowning ) {
                return;
            }
            //LGM can't steal eggs if it is protected by a shiels (Safe power-up, protecting a baseball head )
            if (collider.transform.Find("Shield").gameObject.active ) {
                return;
            }
            //If the EggPile has no more eggs, the LGM won't steal eggs.
            if (((EggPile) collider.gameObject.GetComponent(typeof(EggPile))).eggCount == ((EggPile) collider.gameObject.GetComponent(typeof(EggPile))).eggsStolen) {
                return;
            }
            //This attribute makes the LGM animation hold in its hands one egg.
            this.hasEgg= true;
        }
    }

    public virtual void BurnInSeconds (float seconds)
    {
        Invoke("Burn", seconds);
    }

    public virtual void Burn ()
    {
        //This attribute makes the LGM start the burning animation, getting the fire effect.
        this.isBurning= true;
        // Burning stops movement in move, and the points are added right away.
        transform.Find("Burning1").gameObject.active= true;
        Globals.score += Globals.pointsPerLGM;
        if (Globals.score % Globals.eggLayScore == 0) {
            if (this.eggPile.eggsStolen > 0) {
                this.eggLaying.LayEgg();
            }
        }
    }

    /// <summary>
    /// A hit turns gravity on and pushes the LGM up while it slides back at backSlideSpeed.
    /// </summary>
    public virtual void TakeHit ()
    {
        //Slide backwards, then proceed to move forwards again; a hit while still sliding keeps
        //the speed and height from before the first hit
        if (moveSpeed > 0) {
            this.originalMoveSpeed = moveSpeed;
            this.originalYPos= transform.position.y;
        }
        moveSpeed= -this.backSlideSpeed;
		rigidbody2D.AddForce(Vector3.up * jumpForce);
        //Gravity is disabled (0) when it hits the common, non burning LGMs
		gameObject.rigidbody2D.gravityScale= 1;
        //Revert back to regular speed
        Invoke("RecoverFromHit", 0.7f);
        transform.Find("HitHolder").gameObject.active= true;
    }

    public virtual void RecoverFromHit ()
    {
        //Revert back to regular speed if not offscreen to the left and still moving forwards
        if (((MainCamera) this.mainCamera.GetComponent(typeof(MainCamera))).isEarthQuake || this.isJumping) {
            return;
        }
		gameObject.rigidbody2D.gravityScale= 0;
        moveSpeed= this.originalMoveSpeed;
        Vector3 position = transform.position;
		position.y= this.originalYPos;
		transform.position= position;
		// Clears the velocity left by the hit force so the restored height holds.
		rigidbody2D.velocity= Vector2.zero;
        //Hide the stars hit effect
        transform.Find("HitHolder").gameObject.active= false;
    }
}
