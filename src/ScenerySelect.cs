using UnityEngine;

[System.Serializable]
public class ScenerySelect : MonoBehaviour {

	// Use this for initialization
	public void Start () {
		// Theme 1 is the default active scenery, so nothing needs swapping.
		if (Globals.themeIndex == 1) return ;

		transform.Find ("Scenery1").gameObject.active = false ;
		// Expects a child named Scenery plus the theme index for every theme in use.
		transform.Find ("Scenery" + Globals.themeIndex ).gameObject.active = true ;
	}
	
	// Update is called once per frame
	public void Update () {

	
	}
}
