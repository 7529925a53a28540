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
	/// A later call replaces the pending timer, so overlapping power-ups end at the last one.
	/// </summary>
	public void ActivateFlames(float duration) {
		isFlames = true;
		CancelInvoke("deActivateFlames");
		Invoke("deActivateFlames",duration);
	}

	void deActivateFlames() {
		isFlames = false;
	}

}
