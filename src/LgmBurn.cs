using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class LgmBurn : MonoBehaviour
{

    // Set the opacity to 0 then destroy the game object after 2 seconds for the super LGMs coming from the closet
    public virtual void Start ()
    {
        // The parent must carry a SpriteRenderer; it is made invisible and destroyed two seconds
        // later.
        SpriteRenderer renderer_= transform.parent.GetComponent(typeof(Renderer)) as SpriteRenderer;
        Color color = renderer_.color;
		color.a= 0;
		renderer_.color= color;
        GameObject.Destroy(transform.parent.gameObject, 2f);
    }

    // Update is called once per frame
    public virtual void Update ()
    {
    }
}
