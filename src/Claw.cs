/*
 * Drives one tentacle's claw. A tap sends it down by stretching the parent's y scale, and it
 * retracts when it hits the floor or something it grabs. Outside multiclaw and JetPack levels, a
 * floor hit stuns it for three seconds; in Boss levels, the stun is reported to StunCounter on the
 * grandparent, and GameOver loads when four are stunned. Eating LGMs or Rodents adds score and may
 * lay an egg. Active Flames replaces the grab with a short flame, and MultiClaw's shared
 * isMultiClawTouch flag makes one tap launch every claw.
 */
using UnityEngine;
using UnityScript.Lang;
[System.Serializable]
public class Claw : MonoBehaviour
{
	
	public GUIText debugText;
	public AudioClip grabSound;
	public AudioClip hitFloor;
	public AudioClip munch;
	public Sprite[] sprites;
	public float framesPerSecond;
	public string keyCode_;
	public GameObject eggLaying;
	public GameObject eggPile;
	public float tentacleSpeed;
	
	private SpriteRenderer spriteRenderer;
	private float growSpeed;
	private float originalTentacleScale;
	private float originalClawScale;
	private float bottomPosition;
	
	private bool isStunned;
	private bool isTapped;
	private bool isMoving;
	private bool isEating;
	private float timeSinceEating;
	private MultiClaw multiClaw;
	private string tentacleName;
	private int tentacleIndex;
	private string tentacleTapped;
	private Flames flames;
	private GameObject flame;
	private bool isFlaming;
	private float flameTime;
	private JetPack jetPack;
	private bool isBossHit;
	private int testCounter;
	
	/// <summary>
	/// Inspector values can replace tentacleSpeed, and Start moves bottomPosition up in JetPack
	/// levels.
	/// </summary>
	public Claw()
	{
		tentacleSpeed = 3;
		bottomPosition = -2.25f;
		flameTime = .35f;
	}
	
	public virtual void Start () 
	{
		if(GameObject.Find("DebugText") != null) debugText = GameObject.Find("DebugText").guiText;
		// growSpeed is signed: positive while extending, negated to retract.
		growSpeed = tentacleSpeed;
		// The tentacle's rest scale, used to detect full retraction and to keep the claw's height
		// constant.
		originalTentacleScale = this.transform.parent.localScale.y;
		originalClawScale = this.transform.localScale.y;
		spriteRenderer = this.renderer as SpriteRenderer;
		multiClaw = (MultiClaw)GameObject.Find("Tentacles").GetComponent(typeof(MultiClaw));
		flames = (Flames)GameObject.Find("Tentacles").GetComponent(typeof(Flames));
		jetPack = (JetPack)GameObject.Find("Squid").GetComponent(typeof(JetPack));
		
		if(transform.Find(this.gameObject.name.Replace("Claw", "Flame")) != null) flame = transform.Find(this.gameObject.name.Replace("Claw", "Flame")).gameObject;
		
		tentacleName = this.transform.parent.gameObject.name;
		// Tentacle1 to Tentacle4 become index 0 to 3 into StunCounter.stunArray; a non-numeric
		// suffix makes int.Parse throw.
		tentacleIndex = int.Parse(tentacleName.Replace("Tentacle", "")) - 1;
		
		if(Application.loadedLevelName.Contains("JetPack")) bottomPosition = -1.5f;
	}
	
	
	public virtual void Update () 
	{
		// While paused, input, movement and animation are skipped.
		if(Time.timeScale == 0) return;
		
		if(isStunned == false)
		{
			checkTouch();
			checkKey();
		}
		
		if(isTapped && isMoving == false && isStunned == false && flames.isFlames == false)
		{
			// Setting the shared flag makes every other claw launch through the next check.
			if(multiClaw.isMultiClaw) multiClaw.isMultiClawTouch = true; 
		
			isMoving = true;
			this.audio.PlayOneShot(grabSound);
		}
		
		// Follower claws launch here, also clearing any stun.
		if(isMoving == false && multiClaw.isMultiClawTouch == true && flames.isFlames == false)
		{
			isMoving = true;
			isStunned = false;
		}
		
		// With Flames active, a tap lights the flame for flameTime instead of extending; isTapped
		// stays set until stopFlame.
		if(isTapped && isMoving == false && isStunned == false && flames.isFlames == true && isFlaming == false)
		{
			isFlaming = true;
			flame.active = true;
			Invoke("stopFlame", flameTime);
		}
		
		if(flames.isFlames == true && isStunned == true)
		{
			isStunned = false;
		}
		
		if(isMoving == true) moveTentacle();
		
		animateClaw();
		scaleClaw();
	}
	

	
	/// <summary>
	/// Moves the tentacle by growSpeed per second, reverses at bottomPosition, and stops once it is
	/// back at rest scale.
	/// </summary>
	public virtual void moveTentacle()
	{
		Vector3 scale = transform.parent.localScale;
		scale.y += growSpeed * Time.deltaTime;
		transform.parent.localScale = scale;
		
		if(transform.position.y <= bottomPosition && isStunned == false)
		{		
			growSpeed = -tentacleSpeed;
			
			// A boss hit has already reversed the claw, so the floor stun is skipped.
			if(isBossHit == true) return;
			
			// JetPack levels boost the jet pack on floor contact instead of stunning.
			if(multiClaw.isMultiClaw == false && Application.loadedLevelName.Contains("JetPack") == false)
			{
				isStunned = true; 	
				Invoke("clearStun",3);
				this.audio.PlayOneShot(hitFloor);
			}
			
			if(Application.loadedLevelName.Contains("JetPack")) jetPack.Boost();
		}
		
		// Snaps to rest scale to absorb the last frame's overshoot, then resets so a new tap can
		// launch; clearing the shared flag ends the multiclaw launch for all claws.
		if(transform.parent.localScale.y <= originalTentacleScale && growSpeed < 0)
		{
			scale = transform.parent.localScale;
			scale.y = originalTentacleScale;
			transform.parent.localScale = scale;
		
			multiClaw.isMultiClawTouch = false;
			isMoving = false;
			isTapped = false;
			growSpeed = tentacleSpeed;
		}
	}
	
	
	/// <summary>
	/// Only touches that began this frame count. In JetPack levels any touch taps every claw;
	/// elsewhere a zero-length raycast must hit a collider whose parent is this tentacle.
	/// </summary>
	public virtual void checkTouch()
	{
		if(Application.loadedLevelName == "LevelSelect") return;
		
		for(int i = 0; i < Input.touchCount; i++)
		{
			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				if(Application.loadedLevelName.Contains("JetPack"))
				{
					isTapped = true;
					break;
				}
				
				RaycastHit2D rayHit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.GetTouch(i).position), Vector2.zero );
				
				if((rayHit && rayHit.transform.parent != null && rayHit.transform.parent.gameObject.name == tentacleName))
				{
					isTapped = true;
				}
			}
		}
	}

	
	public virtual void checkKey()
	{
		if(Application.loadedLevelName == "LevelSelect") return;
		
		if(Input.GetKeyDown(keyCode_)) isTapped = true;
		
		// Each tentacle has its own mapped buttons, and Tentacle2 and Tentacle3 take two each.
		if((tentacleName == "Tentacle1" && (Input.GetKeyDown(Globals.LeftButton))) ||
		 (tentacleName == "Tentacle2" && (Input.GetKeyDown(Globals.DownButton))) || 
		 (tentacleName == "Tentacle2" && (Input.GetKeyDown(Globals.RightButton))) ||
		 (tentacleName == "Tentacle3" && (Input.GetKeyDown(Globals.SquareButton))) ||
		 (tentacleName == "Tentacle3" && (Input.GetKeyDown(Globals.XButton))) ||
		 (tentacleName == "Tentacle4" && (Input.GetKeyDown(Globals.CircleButton))))
		{
			isTapped = true;
		}
		
		if(Application.loadedLevelName.StartsWith("JetPack") == false) return;
		
		// In JetPack levels, any digit 1 to 4 or any mapped button taps every claw.
		if(Input.GetKeyDown("1") || Input.GetKeyDown("2") || Input.GetKeyDown("3")|| Input.GetKeyDown("4")) isTapped = true;
		
		if(Input.GetKeyDown(Globals.LeftButton) || Input.GetKeyDown(Globals.DownButton) || 
		Input.GetKeyDown(Globals.RightButton) ||
		Input.GetKeyDown(Globals.SquareButton) ||
		Input.GetKeyDown(Globals.XButton) ||
		Input.GetKeyDown(Globals.CircleButton)) isTapped = true;
		
	}


	/// <summary>
	/// Sprites 0 to 1 are the idle loop, 2 to 3 the stunned loop, and 4 to 7 the eating sequence,
	/// which plays once.
	/// </summary>
	public virtual void animateClaw()
	{
		
		if(isEating)
		{
			timeSinceEating += Time.deltaTime;

			// At framesPerSecond 8, after 0.3 s the index is 4+2=6; from 0.5 s it reaches 8 and
			// the idle loop resumes.
			int spriteIndex = 4 + UnityBuiltins.parseInt( ( timeSinceEating * framesPerSecond  ) );
				
			if(spriteIndex <= 7)
			{
				spriteRenderer.sprite = sprites[spriteIndex];
				return;
			}
			else
			{
				isEating = false;	
			}
		}
		
		int clawSpriteIndex = UnityBuiltins.parseInt( ( Time.timeSinceLevelLoad * framesPerSecond  ) ); 

		clawSpriteIndex = clawSpriteIndex % 2;
		
		if(isStunned)
		{
			clawSpriteIndex += 2;
		}
		
		spriteRenderer.sprite = sprites[clawSpriteIndex];

		
	}
	
	/// <summary>
	/// Divides out the tentacle's stretch so the claw keeps its height: a tentacle at twice its
	/// rest scale halves the claw's local y scale.
	/// </summary>
	public virtual void scaleClaw()
	{
		float parentScale = this.transform.parent.lossyScale.y / originalTentacleScale;
		float newClawScale = originalClawScale / parentScale;

		Vector3 scale = this.transform.localScale;
		scale.y = newClawScale;
		this.transform.localScale = scale;
	}
	
	
	/// <summary>
	/// In Boss levels a stun never wears off; it is recorded per tentacle, and four stunned
	/// tentacles end the game. Elsewhere the stun simply ends.
	/// </summary>
	public virtual void clearStun()
	{
		if(Application.loadedLevelName.Contains("Boss"))
		{
			if(isStunned == false) return;
			if(isBossHit) return;
			(this.transform.parent.parent.GetComponent(typeof(StunCounter)) as StunCounter).stunArray[tentacleIndex] = 1;
			
			if((this.transform.parent.parent.GetComponent(typeof(StunCounter)) as StunCounter).GetStunCount() == 4) Application.LoadLevel("GameOver");
		}
		else
		{
			isStunned = false;
		}
	}
	
	
	public virtual void OnTriggerEnter2D(Collider2D collider) 
	{
		if(Application.loadedLevelName.Contains("Boss"))
		{
			if(collider.gameObject.name.Contains("Boss"))
			{
				isStunned = false;
				growSpeed = -tentacleSpeed;
				bossHit(collider.gameObject);
				
				
			}
		}
		else
		{
			if(collider.gameObject.name.Contains("Rodent"))
			{
				Rodent rodent = collider.gameObject.GetComponent( typeof(Rodent) ) as Rodent;
				
				if(rodent.isEaten) return;
				
				// A flaming claw burns the rodent instead of grabbing it.
				if(isFlaming)
				{
					rodent.Burn();
					return;
				}

				// Parents the rodent to the claw, offset 1.5 up and 1 in z, so it rides the
				// retracting tentacle.
				rodent.gameObject.transform.parent = this.transform;
				rodent.gameObject.transform.localPosition = this.transform.localPosition;
				
				Vector3 pos = rodent.gameObject.transform.localPosition;
				pos.y += 1.5f;
				rodent.gameObject.transform.localPosition = pos;
				
				pos = rodent.gameObject.transform.localPosition;
				pos.z += 1;
				rodent.gameObject.transform.localPosition = pos;
		
				Vector3 scale = rodent.gameObject.transform.localScale;
				scale.x = .5f;
				rodent.gameObject.transform.localScale = scale;
				
				rodent.Eaten();
				isStunned = false;
				growSpeed = -tentacleSpeed;
			
				this.audio.PlayOneShot(munch);
				
				Globals.score += Globals.pointsPerLGM;
				
				// An egg is laid only when the new score is an exact multiple of eggLayScore and
				// some eggs have been stolen.
				if(Globals.score % Globals.eggLayScore == 0 && (eggPile.GetComponent(typeof(EggPile)) as EggPile).eggsStolen > 0)
				{
					(eggLaying.GetComponent(typeof(EggLaying)) as EggLaying).LayEgg();
				}
			}
			
			if(collider.gameObject.name.Contains("LGM"))
			{
				LGM lgm = collider.gameObject.GetComponent( typeof(LGM) ) as LGM;
				
				if(isFlaming)
				{
					if( lgm.isBurning == false ) lgm.Burn();
					return;
				}
				
				if(lgm.isDrowning) return;
		
				if(lgm.isBurning) return;
		
				// Multi-hit LGMs lose one hit per grab and are eaten only when hits reach zero.
				lgm.hits--;
				
				if(lgm.hits > 0)
				{
					lgmHit(lgm);
					return;
				}
				
				
				Destroy(collider.gameObject);
				isEating = true;
				isStunned = false;
				// Restarts the eating sequence at sprite 4.
				timeSinceEating = 0;
				growSpeed = -tentacleSpeed;
				this.audio.PlayOneShot(munch);
				
				Globals.score += Globals.pointsPerLGM;
				
				if(Globals.score % Globals.eggLayScore == 0 && (eggPile.GetComponent(typeof(EggPile)) as EggPile).eggsStolen > 0)
				{
					(eggLaying.GetComponent(typeof(EggLaying)) as EggLaying).LayEgg();
				}
			}
			
			// A bonus only turns the claw back; Bonus applies its own effect.
			if(collider.gameObject.name.Contains("Bonus"))
			{
				isStunned = false;
				growSpeed = -tentacleSpeed;
			}
		}
	}
	
	
	public virtual void lgmHit(LGM lgm)
	{
		lgm.TakeHit();
		isStunned = false;
		growSpeed = -tentacleSpeed;
	}
	
	/// <summary>
	/// Clearing isTapped means the next flame needs a new tap.
	/// </summary>
	public virtual void stopFlame()
	{
		isFlaming = false;
		flame.active = false;
		isTapped = false;
	}
	
	
	
	/// <summary>
	/// For 0.75 s, isBossHit skips the floor stun in moveTentacle and the stun count in clearStun.
	/// </summary>
	public virtual void bossHit(GameObject boss)
	{
		isBossHit = true;
		isStunned = false;
		growSpeed = -tentacleSpeed;
		(boss.GetComponent(typeof(LGMBoss)) as LGMBoss).takeHit();
		Invoke("clearBossHit",.75f);
	}
	
	public virtual void clearBossHit()
	{
		isStunned = false;
		isBossHit = false;
	
	}
}
