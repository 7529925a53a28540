/*
 * Spawns a random critter prefab under itself at random intervals between Globals.rodentMinTime
 * and rodentMaxTime. Each spawn schedules the next one.
 */
using UnityEngine;

[System.Serializable]
public class RodentSpawner : MonoBehaviour {

	public GameObject[] rodents ;
	public bool isInverse = false ;

	// Use this for initialization
	public void Start () {
		SetNextRespawn () ;
	}
	
	// Update is called once per frame
	public void Update () {

	}

	public void Respawn () {

		// Returning here skips SetNextRespawn, so an inverse spawner queues no further spawns.
		if (isInverse) return ;

		// The integer Random.Range excludes its upper bound, so every prefab index is possible.
		GameObject rodent = rodents [Random.Range (0, rodents.Length)] ;
		GameObject newRodent = (GameObject)Instantiate (rodent, this.gameObject.transform.position, Quaternion.identity) ;

		// so the sprite is behind worm's water
		if (newRodent.name.Contains("Worm")) {
			Vector3 position = newRodent.transform.position ;
			position.y -= 0.35f ;
			newRodent.transform.position = position ;
		}
		// Chickens are raised by 0.1.
		if (newRodent.name.Contains("Chicken")) {
			Vector3 position = newRodent.transform.position ;
			position.y += 0.1f ;
			newRodent.transform.position = position ;
		}

		newRodent.transform.parent = this.transform ;
		newRodent.SetActive (true) ;
		SetNextRespawn () ;

	}

	public void SetNextRespawn () {
		Invoke ("Respawn", Random.Range(Globals.rodentMinTime, Globals.rodentMaxTime)) ;
	}
}
