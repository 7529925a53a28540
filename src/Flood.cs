using UnityEngine;

public class Flood : MonoBehaviour {

	// Use this for initialization
	public void Start () {
		// The flood removes itself after 9 seconds whatever happens.
		Invoke("DestroyMe",9);
	}
	
	// Update is called once per frame
	public void Update () {
	
	}

	public void DestroyMe() {
		Destroy(gameObject);
	}

}
