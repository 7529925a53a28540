/*
 * Shows a HUD icon for an active bonus. It reveals the child named after bonusType, places itself
 * near the screen's top-right corner and pulses. Two seconds before duration ends it flashes with
 * a sound, then destroys itself at duration.
 */
using UnityEngine;
[System.Serializable]
public class BonusIcon : MonoBehaviour
{
	public int bonusType;
	public float duration;
	private Animator iconAnimation;
	private Vector3 iconPosition;

	public virtual void Start () 
	{
		transform.Find(bonusType+"").gameObject.SetActive(true);
		
		iconPosition = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
		iconPosition.z = -9;
		// Pulls the corner point inward by a fraction of the sprite's size so the icon sits inside
		// the screen.
		iconPosition.x = iconPosition.x - (this.renderer as SpriteRenderer).sprite.bounds.size.x / 3.5f;
		iconPosition.y = iconPosition.y - (this.renderer as SpriteRenderer).sprite.bounds.size.y / 3.5f;
		this.transform.position = iconPosition;
		
		iconAnimation = GetComponent(typeof(Animator)) as Animator;
		iconAnimation.Play("bonusPulse");
		
		// With duration 10 the flash starts at 8 s, and DestroyMe follows at 10 s.
		Invoke("FlashMe", duration - 2);
	}
	
	public virtual void Update () 
	{
	
	}

	public virtual void FlashMe()
	{
		this.audio.Play();
		iconAnimation.Play("bonusFlash");
		Invoke("DestroyMe", 2);
	}
	
	public virtual void DestroyMe()
	{
		Destroy(this.gameObject);
	}
	
}
