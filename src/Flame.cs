/*
 * Burns LGM and Rodent objects that enter its trigger, matched by a name substring, and skips LGMs
 * already burning and rodents already eaten.
 */
using UnityEngine;

public class Flame : MonoBehaviour {

	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
	
	}

	public void OnTriggerEnter2D(Collider2D collider) {

		if (collider.gameObject.name.Contains("LGM")) {
			LGM lgm = (LGM) collider.gameObject.GetComponent(typeof(LGM));

			if (!lgm.isBurning) {
				lgm.Burn();
			}

		}

		if (collider.gameObject.name.Contains("Rodent")) {
			Rodent rodent = (Rodent) collider.gameObject.GetComponent(typeof(Rodent));
			if (rodent.isEaten) {
				return;
			}
			rodent.Burn();
		}
	}
}
