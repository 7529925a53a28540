using UnityEngine;

[System.Serializable]
public class BossGuts : MonoBehaviour {
	public float growSpeed;
	public float maxSizeX;
	
	public virtual void Start () {
		
	}
	
	public virtual void Update () {
		// Growth stops once the x scale passes maxSizeX, so it may overshoot by one frame's step.
		if(transform.localScale.x <= maxSizeX)
		{
			float xScale = transform.localScale.x + growSpeed * Time.deltaTime;
			Vector3 scale = transform.localScale;
			scale.x = xScale;
			transform.localScale = scale;
			
			// The y scale grows at the same rate as x, keeping the guts' proportions.
			float yScale = transform.localScale.y + growSpeed * Time.deltaTime * 1;
			scale = transform.localScale;
			scale.y = yScale;
			transform.localScale = scale;
		}
	}
}
