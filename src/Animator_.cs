/*
 * Plays a looping sprite animation on this object's SpriteRenderer, with the frame chosen from
 * time since level load.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class Animator_ : MonoBehaviour {
	public Sprite[] sprites;
	public float framesPerSecond;
	private SpriteRenderer spriteRenderer;
	
	public virtual void Start () 
	{
		spriteRenderer = this.renderer as SpriteRenderer;
	}
	

	public virtual void Update () 
	{

		int frame = UnityBuiltins.parseInt( ( Time.timeSinceLevelLoad * framesPerSecond  ) ); 

		// Wraps the frame index: 2.5 s at 4 fps gives 10, which is index 2 with 4 sprites.
		frame = frame % sprites.Length;
		
		spriteRenderer.sprite = sprites[frame];
	}
}
