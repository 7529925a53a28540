/*
 * Moves this object left at speed units per second while the Scenery's JetPackScroll flag is on,
 * and leapfrogs two child tiles so the strip repeats along X. Once the right-hand tile's left edge
 * reaches the screen's left edge, the other tile jumps ahead of it and tileOrder flips.
 */
using System;
using UnityEngine;

/**
* Scrolls an infinite repeating tile sprite repeating only on the X-axis
*/
[Serializable]
public class JetPackBgScroll : MonoBehaviour
{
    public float speed;

    private Vector3 bottomLeft;
    private GameObject tile1;
    private GameObject tile2;
    private float tileWidth;
    private float tileWidth2;
    /// <summary>
    /// Names which tile leads; each jump flips it, so the same jump cannot fire twice in a row.
    /// </summary>
    private string tileOrder= "12";
    private JetPackScroll jetPackScroll;

    // Use this for initialization
    public virtual void Start ()
    {
        jetPackScroll= (JetPackScroll) GameObject.Find("Scenery").GetComponent(typeof(JetPackScroll));
		bottomLeft= Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0));
		tile1= transform.Find("Tile1").gameObject;
		tile2= transform.Find("Tile2").gameObject;
		// World width is the sprite bounds times the X scale, e.g. 5 × 2 = 10.
		tileWidth= (tile1.renderer as SpriteRenderer).sprite.bounds.size.x * tile1.transform.localScale.x;
    }

    // Update is called once per frame
    public virtual void Update ()
    {
        if (!jetPackScroll.isScrolling ) {
            return;
        }
		Vector3 position= transform.position;
		position.x= transform.position.x - (speed * Time.deltaTime);
		transform.position= position;
        //Check if tile2 has passed the left edge of the screen
        if ((tile2.transform.position.x - (tileWidth/2)) <= bottomLeft.x && tileOrder == "12") {
            Vector3 tile1Position= tile1.transform.position;
            // Shifted by two widths less 0.1, e.g. 19.9 for a width of 10.
            tile1Position.x= tile1.transform.position.x + ((tileWidth*2) - 0.1f);
            tile1.transform.position= tile1Position;
            tileOrder= "21";
        } else if ((tile1.transform.position.x - (tileWidth/2)) <= bottomLeft.x && tileOrder == "21") {
            Vector3 tile2Position= tile2.transform.position;
            tile2Position.x= tile2.transform.position.x + ((tileWidth*2) - 0.1f);
            tile2.transform.position= tile2Position;
            tileOrder= "12";
        }
    }
}
