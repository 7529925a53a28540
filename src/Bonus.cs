/*
 * A bonus pickup that picks a random type from 1 to maxBonuses, or a forced test type, then shows
 * the matching child and snaps to the x position of its assigned tentacle. When a claw first
 * touches it, it fades out, destroys itself after two seconds, queues the next bonus on
 * BonusSpawner, and applies that type's effect through shared scene objects such as MultiClaw,
 * Flames, LgmSpawner, EggPile and the camera. BonusSpawner sets tentacle and icon on the new
 * instance. Timed effects also pass their duration to that icon.
 */
using UnityEngine;
[System.Serializable]
public class Bonus : MonoBehaviour
{
	public int bonusType;
	public int tentacle;
	public GameObject icon;
	
	public GameObject flood;
	private Camera mainCamera;
	private bool isHit;
	private MultiClaw multiClaw;
	private Flames flames;
	private LgmSpawner lgmSpawner;
	private EggLaying eggLaying;
	private EggPile eggPile;
	private AudioSource audioSource;
	private BonusSpawner bonusSpawner;
	private int maxBonuses;
	
	public virtual void Start()
	{
		maxBonuses = (GameObject.Find("GamePlay").GetComponent (typeof(LevelSettings)) as LevelSettings).maxBonuses;
		// Integer Random.Range excludes its maximum, hence the +1: maxBonuses 9 gives types 1 to
		// 9.
		bonusType = Random.Range(1, maxBonuses + 1);
		
		int testBonusType = (GameObject.Find("GamePlay").GetComponent (typeof(LevelSettings)) as LevelSettings).testBonusType;
		// A positive testBonusType overrides the random pick.
		if(testBonusType > 0) bonusType = testBonusType;
		
		mainCamera = GameObject.Find("Main Camera").camera;
		multiClaw = (MultiClaw)GameObject.Find("Tentacles").GetComponent(typeof(MultiClaw));
		flames = (Flames)GameObject.Find("Tentacles").GetComponent(typeof(Flames));
		lgmSpawner = (LgmSpawner)GameObject.Find("LGMSpawner").GetComponent(typeof(LgmSpawner));
		eggLaying = (EggLaying)GameObject.Find("EggLaying").GetComponent(typeof(EggLaying));
		eggPile = (EggPile)GameObject.Find("EggPile").GetComponent(typeof(EggPile));
		bonusSpawner = (BonusSpawner)GameObject.Find("BonusSpawner").GetComponent(typeof(BonusSpawner));
		
		// Children are named by type number; the matching one is shown, and its AudioSource
		// becomes the pickup sound.
		transform.Find(bonusType+"").gameObject.SetActive(true);
			
		(icon.GetComponent(typeof(BonusIcon)) as BonusIcon).bonusType = bonusType;
		audioSource = transform.Find(bonusType+"").gameObject.audio;
		
		float tentaclePosition = GameObject.Find("Tentacle"+tentacle).transform.position.x; 
		Vector3 position = transform.position;
		position.x = tentaclePosition;
		transform.position = position;
	}
	public virtual void Update () 
	{
		
	}
	
	
	public virtual void OnTriggerEnter2D(Collider2D collider) {
		 
		// isHit stops a second claw contact from applying the effect again while the fade plays.
		if((collider.gameObject.name.StartsWith("Claw")) && isHit == false)
		{
			Animator animator = GetComponent(typeof(Animator)) as Animator;	
			animator.Play("FadeOUT");
			isHit = true;
			
			// The two-second delay lets the FadeOUT animation finish before removal.
			Invoke("DestroyMe", 2);
			
			if(audioSource != null)
			{
				audioSource.Play();
			}
			
			// The spawner queues one bonus per hit, so the next bonus waits until this one is
			// collected.
			bonusSpawner.QueueNextBonus();
			
			// Berserk only shakes the camera and shows no icon, like the egg types.
			if(bonusType == 3) //berserk
			{
				float duration = 3;
				(mainCamera.GetComponent(typeof(MainCamera)) as MainCamera).StartEarthQuake(duration); 
			}
			
			if(bonusType == 5) //multiclaw
			{
				float duration = 10;
				multiClaw.ActivateMultiClaw(duration);
				showIcon(duration);
			}
			
			if(bonusType == 7) //slo-mo
			{
				float duration = 10;
				
				lgmSpawner.ActivateSlowMo(duration);
				showIcon(duration);
			}
			
			if(bonusType == 1) //5 eggs
			{
				int iterations = 5;
				// Each +10 step is checked on its own, so every multiple of eggLayScore crossed
				// lays an egg; with eggLayScore 20 and score 10, the steps 20, 30, 40, 50, 60 lay
				// three.
				for (int i = 1; i <= iterations; i++) 
				{
					Globals.score += 10;
					
					if(Globals.score % Globals.eggLayScore == 0 && eggPile.eggsStolen > 0)
					{
						eggLaying.LayEgg();
					}
				}
			}
			
			if(bonusType == 2) // 1 egg
			{
				if(eggPile.eggsStolen > 0)
				{
						eggLaying.LayEgg();
				}
			}
			
			if(bonusType == 4) //flood
			{
				Object.Instantiate(flood, flood.transform.position, Quaternion.identity);
				// The flood icon uses a fixed 9 seconds.
				showIcon(9);
			}
			
			if(bonusType == 8) //flames
			{
				float duration = 10;
				flames.ActivateFlames(duration);
				showIcon(duration);
			}
			
			if(bonusType == 9) //upside down
			{
				float duration = 10;
				(mainCamera.GetComponent(typeof(Inverse)) as Inverse).Invert();
				showIcon(duration);
			}
			
			if(bonusType == 6) //shield
			{
				float duration = 10;
				eggPile.Shield(duration);
				showIcon(duration);
			}
		}
	}
	
	public virtual void DestroyMe()
	{
		Destroy(this.gameObject);
	}
	/// <summary>
	/// Sets duration before activating the icon, because BonusIcon reads it in Start to schedule
	/// its flash.
	/// </summary>
	public virtual void showIcon(float duration)
	{
		(icon.GetComponent(typeof(BonusIcon)) as BonusIcon).duration = duration;
		icon.SetActive(true);
	}
	

}
