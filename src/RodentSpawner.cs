using UnityEngine;

[System.Serializable]
public class RodentSpawner : MonoBehaviour {

	public GameObject[] rodents ;
	public bool isInverse = false ;

	// Use this for initialization
	new public void Start () {
		SetNextRespawn () ;
	}
	
	// Update is called once per frame
	new public void Update () {

	}

	public void Respawn () {

		// An inverse spawner never spawns and, since it returns before rescheduling, stops its
		// timer chain.
		if (isInverse) return ;

		GameObject rodent = rodents [Random.Range (0, rodents.Length)] ;
		GameObject temp = (GameObject)Instantiate (rodent, this.gameObject.transform.position, Quaternion.identity) ;

		// so temp sprite is behind worm's water
		if (temp.name.Contains("Worm")) {
			Vector3 position = temp.transform.position ;
			position.y -= 0.35f ;
			temp.transform.position = position ;
		}
		if (temp.name.Contains("Chicken")) {
			Vector3 position = temp.transform.position ;
			position.y += 0.1f ;
			temp.transform.position = position ;
		}

		temp.transform.parent = this.transform ;
		temp.SetActive (true) ;
		// Each spawn schedules the next, with a random delay between rodentMinTime and
		// rodentMaxTime.
		SetNextRespawn () ;

	}

	public void SetNextRespawn () {
		Invoke ("Respawn", Random.Range(Globals.rodentMinTime, Globals.rodentMaxTime)) ;
	}
}
