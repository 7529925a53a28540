/*
 * Pulses a graphic in the next scene after a high score, clearing the flag so it shows once. The
 * scale shrinks and grows at a changing speed, and the x scale is bounded by minXScale and
 * maxXScale.
 */
using UnityEngine;

[System.Serializable]
public class Congrats : MonoBehaviour {
	private float scaleSize;
	private float minXScale;
	private float maxXScale;
	
	public Congrats()
	{
		scaleSize = 1.8f;
		minXScale = .8f;
		maxXScale = 1.3f;
	}

	// Use this for initialization
	public virtual void Start () {
		if(Globals.hiScoreAcheived == true)
		{
			this.renderer.enabled = true;
			Globals.hiScoreAcheived = false;
		}
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
		if(!this.renderer.enabled) return;
		
		Vector3 scale = this.transform.localScale;
		scale.x -= Time.deltaTime * scaleSize;
		this.transform.localScale = scale;
		
		scale = this.transform.localScale;
		scale.y -= Time.deltaTime * scaleSize;
		this.transform.localScale = scale;
		
		// Moves scaleSize toward zero by 0.2 per second from either sign, slowing the pulse.
		scaleSize -= Time.deltaTime * ( ( scaleSize <= 0 ? -1:1) * .2f);
		
		// Flipping scaleSize at an x bound turns shrinking into growing and back; only x is
		// clamped.
		if(this.transform.localScale.x > maxXScale)
		{
			scaleSize *= -1;
			scale = this.transform.localScale;
			scale.x = maxXScale;
			this.transform.localScale = scale;
		}
		
		if(this.transform.localScale.x < minXScale)
		{
			scaleSize *= -1;
			scale = this.transform.localScale;
			scale.x = minXScale;
			this.transform.localScale = scale;
		}
	

	}
}
