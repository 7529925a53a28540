using UnityEngine;

public class Flames : MonoBehaviour {

	public bool isFlames = false;

	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
	
	}

	/// <summary>
	/// A later call sets the flag again but the earlier timer still clears it, so overlapping
	/// power-ups end at the first timer.
	/// </summary>
	public void ActivateFlames(float duration) {
		isFlames = true;
		Invoke("deActivateFlames",duration);
	}

	void deActivateFlames() {
		isFlames = false;
	}

}
