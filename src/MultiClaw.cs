using UnityEngine;

[System.Serializable]
public class MultiClaw : MonoBehaviour {

	public bool isMultiClaw ;
	public bool isMultiClawTouch ;

	// Use this for initialization
	new public void Start () {
	
	}
	
	// Update is called once per frame
	new public void Update () {
	
	}

	/// <summary>
	/// A second call before expiry schedules a second deactivation, so the earlier timer can end
	/// the effect early.
	/// </summary>
	public void ActivateMultiClaw (float duration) {
		isMultiClaw = true ;
		Invoke ("deActivateMultiClaw", duration) ;
	}

	private void deActivateMultiClaw () {
		isMultiClaw = false ;
	}
}
