/*
 * Switches the Scenery and GamePlay hierarchies to a different sprite set for ten seconds, then
 * back. Start builds name-keyed tables from the sprites and normalSprites arrays. Invert shows
 * NukeFade and applies the first table, and DeactivateNuke applies the second. Each pass also sets
 * the inverse flag on the first LgmSpawner and RodentSpawner found and burns every LGM and Rodent
 * under the target.
 */
using UnityEngine;
using System.Collections;

public class Inverse : MonoBehaviour {

	public Sprite[] sprites;

	public Sprite[] normalSprites;

	private Hashtable spriteTable;
	private Hashtable normalSpriteTable;

	private GameObject gamePlay;
	private GameObject scenery;
	
	public Inverse () {
		spriteTable = new Hashtable();
		normalSpriteTable = new Hashtable();
	}

	// Use this for initialization
	public void Start () {
		// Hashtable.Add throws on a repeated key, so each array needs unique sprite names.
		foreach (var s in sprites) {
			spriteTable.Add(s.name, s);
		}

		foreach (var s in normalSprites) {
			normalSpriteTable.Add(s.name, s);
		}

		gamePlay = GameObject.Find("GamePlay");

		scenery = GameObject.Find("Scenery");

	}
	
	// Update is called once per frame
	public void Update () {
	
	}

	public void Invert() {
		transform.Find("NukeFade").active = true;

		InvertFromGameObject(scenery,spriteTable,true);
		InvertFromGameObject(gamePlay,spriteTable,true);

		Invoke("DeactivateNuke",10);

	}

	public void DeactivateNuke() {

		transform.Find("NukeFade").active = false;

		InvertFromGameObject(scenery,normalSpriteTable,false);
		InvertFromGameObject(gamePlay,normalSpriteTable,false);

		transform.Find("NukeFade").active = true;
	}

	public void InvertFromGameObject(GameObject targetGameObject,Hashtable spriteTable, bool isNuke) {

		var spriteRenderers = targetGameObject.GetComponentsInChildren(typeof(SpriteRenderer),true);
			
		foreach (SpriteRenderer spriteRenderer in spriteRenderers) {
			if (spriteTable.ContainsKey(spriteRenderer.name))  {
				spriteRenderer.sprite = (Sprite) spriteTable[spriteRenderer.name];
			}

			// Dropping the last character lets numbered copies share one sprite, e.g. "Egg3" looks
			// up "Egg". "Egg10" trims to "Egg1", so the next check maps it to "Egg" directly.
			if (spriteTable.ContainsKey(spriteRenderer.name.Substring(0,spriteRenderer.name.Length-1)))  {
				spriteRenderer.sprite = (Sprite) spriteTable[spriteRenderer.name.Substring(0,spriteRenderer.name.Length-1)];
			}

			if (spriteRenderer.name == "Egg10") {
				spriteRenderer.sprite = (Sprite) spriteTable["Egg"];
			}

		}

		// Only the first Animator_ found has its sprites array changed, and the change is made in
		// place.
		var animator = targetGameObject.GetComponentInChildren(typeof(Animator_)) as Animator_;
		if (animator != null)  {
			for (var i=0;i<animator.sprites.Length;i++) {
				if (spriteTable.ContainsKey(animator.sprites[i].name))  {
					animator.sprites[i] = (Sprite) spriteTable[animator.sprites[i].name];
				}
			}
		}

		var claws = targetGameObject.GetComponentsInChildren(typeof(Claw));
		
		foreach (Claw claw in claws) {
			
			for (var i=0;i<claw.sprites.Length;i++) {
				// Unlike the renderers, each claw sprite is replaced without a key check; a name
				// missing from the table yields null from the Hashtable.
				claw.sprites[i] = (Sprite) spriteTable[claw.sprites[i].name];
			}
		}

		var lgmSpawner = targetGameObject.GetComponentInChildren(typeof(LgmSpawner)) as LgmSpawner;
		if (lgmSpawner != null) { 
			lgmSpawner.isInverse = isNuke;
		}

		var lgms = targetGameObject.GetComponentsInChildren(typeof(LGM));

		foreach (LGM lgm in lgms) {
			lgm.Burn();
		}

		var spawner = targetGameObject.GetComponentInChildren(typeof(RodentSpawner)) as RodentSpawner;

		if (spawner != null) {
			spawner.isInverse = isNuke;
			// The next rodent spawn is only scheduled again once the effect ends, in place of one
			// still pending, so that one chain of spawns goes on.
			if (!isNuke) {
				spawner.CancelInvoke("Respawn");
				spawner.SetNextRespawn();
			}
		}

		var rodents = targetGameObject.GetComponentsInChildren(typeof(Rodent));

		foreach (Rodent rodent in rodents) {
			rodent.Burn();
		}
	}

}
