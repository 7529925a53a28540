using System;
using UnityEngine;

[Serializable]
public class JetPack : MonoBehaviour
{
    public GameObject gameOverOverlay;

    private float boostForce = 200f;
    private JetPackScroll jetPackScroll;
    private MainCamera mainCamera;
    private bool isGrowing;
    private float growSpeed = 0.5f;
    private float scoreSpeed = 100f;
    private float scoreFraction;

    // Use this for initialization
    public virtual void Start () {
        jetPackScroll= (JetPackScroll) GameObject.Find("Scenery").GetComponent(typeof(JetPackScroll));
        mainCamera= (MainCamera) GameObject.Find("Main Camera").GetComponent(typeof(MainCamera));
    }

    // Update is called once per frame
    public virtual void Update ()
    {
        // While growing, the score stops rising; until the first collision, score rises by
        // scoreSpeed per second, so 100 points a second at any frame rate.
        if (isGrowing) {
            Vector3 localScale= transform.localScale;
            localScale.x= transform.localScale.x + (growSpeed * Time.deltaTime);
            transform.localScale= localScale;
            localScale= transform.localScale;
            localScale.y= transform.localScale.y + (growSpeed * Time.deltaTime);
            transform.localScale= localScale;
        } else {
            // Whole points are added and the fraction is kept for the next frame; at 60 fps each
            // frame adds 1.66, counted as 1 or 2.
            scoreFraction += scoreSpeed * Time.deltaTime;
            Globals.score += (int) scoreFraction;
            scoreFraction -= (int) scoreFraction;
        }
    }

    public virtual void Boost ()
    {
        rigidbody2D.AddForce(Vector3.up * boostForce);
    }

    /// <summary>
    /// Any collision ends the run: scrolling stops, the camera shakes for 3 seconds and the pack
    /// starts growing.
    /// </summary>
    public virtual void OnCollisionEnter2D (Collision2D collision)
    {
        jetPackScroll.isScrolling= false;
        mainCamera.StartEarthQuake(3f);
        isGrowing= true;
        Boost();
        //Disable collider to prevent repeated hits
        collider2D.enabled= false;
        audio.Play();
        if (gameOverOverlay!=null) {
            gameOverOverlay.active= true;
        }
        // Restart is invoked after 2.5 seconds, while the 3 second earthquake is still running.
        Invoke("Restart", 2.5f);
    }

    public virtual void Restart ()
    {
        Application.LoadLevel(Application.loadedLevelName);
    }
}
