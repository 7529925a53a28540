using UnityEngine;

[System.Serializable]
public class MultiClaw : MonoBehaviour {

	public bool isMultiClaw ;
	public bool isMultiClawTouch ;

	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
	
	}

	/// <summary>
	/// A second call before expiry replaces the pending deactivation, so the effect runs its full
	/// new duration.
	/// </summary>
	public void ActivateMultiClaw (float duration) {
		isMultiClaw = true ;
		CancelInvoke ("deActivateMultiClaw") ;
		Invoke ("deActivateMultiClaw", duration) ;
	}

	private void deActivateMultiClaw () {
		isMultiClaw = false ;
	}
}
