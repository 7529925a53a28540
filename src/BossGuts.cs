/*
 * Grows the object's x and y scale together at growSpeed per second while x scale is at most
 * maxSizeX.
 */
using UnityEngine;

[System.Serializable]
public class BossGuts : MonoBehaviour {
	public float growSpeed;
	public float maxSizeX;
	
	public virtual void Start () {
		
	}
	
	public virtual void Update () {
		// The check runs before growing, so x can end up to one frame's growth past maxSizeX.
		if(transform.localScale.x <= maxSizeX)
		{
			Vector3 scale = transform.localScale;
			scale.x += growSpeed * Time.deltaTime;
			transform.localScale = scale;
			
			scale = transform.localScale;
			scale.y += growSpeed * Time.deltaTime;
			transform.localScale = scale;
		}
	}
}
