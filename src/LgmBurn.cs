using System;
using UnityEngine;

[Serializable]
public class LgmBurn : MonoBehaviour
{

    // Set the opacity to 0 then destroy the game object after 2 seconds for the super LGMs coming from the closet
    public virtual void Start ()
    {
        // The parent must carry a SpriteRenderer; it is made invisible and destroyed two seconds
        // later.
        SpriteRenderer spriteRenderer= transform.parent.GetComponent(typeof(Renderer)) as SpriteRenderer;
        Color color = spriteRenderer.color;
		color.a= 0;
		spriteRenderer.color= color;
        GameObject.Destroy(transform.parent.gameObject, 2f);
    }

    // Update is called once per frame
    public virtual void Update ()
    {
    }
}
