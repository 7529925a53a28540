/*
 * Runs the boss: it cycles its sprites, moves at 10 units per second, and turns at x = ±10 or on
 * touching the next trigger in the Turn1, Turn2 sequence. Hits count at most once per 1.5 seconds;
 * at zero hitPoints it stops, hides its sprite, plays DeathSequence facing its way, adds 200 and
 * loads LevelClear ten seconds later.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

/**
* The final baseball boss, they need to be pummeled before getting to the other side to advance to the next level. They bounce around
* between the collider2Ds named "Turn" followed by a number
*/
[Serializable]
public class LGMBoss : MonoBehaviour
{
    public Sprite[] sprites;
    public float framesPerSecond;
    public int hitPoints;

    private SpriteRenderer spriteRenderer;
    //LGM horizontal speed
    private float moveSpeed;
    private bool hasEgg= false;
    private GameObject debugText;
    private bool isHit= false;
    private int turnCount= 0;
    /// <summary>
    /// Child count of TurnColliders; turnCount wraps to 0 on reaching it.
    /// </summary>
    private int maxTurns;

    // Use this for initialization
    public virtual void Start ()
    {
        if (Globals.isTestMode) {
            hitPoints= 3;
        }
        this.spriteRenderer = transform.renderer as SpriteRenderer;
        //LGM coors start at -10 (outside left of the screen)
        Vector3 startPosition= transform.position;
        startPosition.x= -10;
        transform.position= startPosition;
        moveSpeed = 10;
        maxTurns= GameObject.Find("TurnColliders").transform.childCount;
    }

    // Update is called once per frame
	public virtual void Update ()
    {
        this.animate();
        this.move();
    }

    public virtual void animate ()
    {
        int index= UnityBuiltins.parseInt(Time.timeSinceLevelLoad * this.framesPerSecond);
        // At 8 fps with 4 sprites, 2.6 s gives 20.8, whole part 20, index 0.
        index %= this.sprites.Length;
        this.spriteRenderer.sprite= this.sprites[index];
    }

    public virtual void move ()
    {
        Vector3 position= transform.position;
        position.x= transform.position.x + (moveSpeed * Time.deltaTime);
        transform.position= position;
        // Turns only when heading outward past an edge, so a boss just turned back is not flipped
        // again next frame.
        if (transform.position.x > 10 && moveSpeed > 0 || transform.position.x < -10 && moveSpeed < 0) {
            ChangeDirection();
        }
    }

    public virtual void ChangeDirection ()
    {
        moveSpeed *= -1;
        Vector3 localScale = transform.localScale;
		localScale.x *= -1;
		transform.localScale= localScale;
    }

    public virtual void OnTriggerEnter2D (Collider2D collider)
    {
        // Only the next trigger counts: with turnCount 1, only Turn2 turns the boss.
        if (collider.gameObject.name == "Turn" + (turnCount + 1)) {
            ChangeDirection();
            ++turnCount;
            if (turnCount == this.maxTurns) {
                turnCount= 0;
            }
        }
    }

    public virtual void takeHit ()
    {
        //Avoids accumulating multiple hits at once
        if (isHit) {
            return;
        }
        // Stays true until ResetHit 1.5 s later, while the Hit child hides after 0.5 s.
        this.isHit= true;
        transform.Find("Hit").gameObject.SetActive(true);
        audio.Play();
        Globals.score += 20;
        Invoke("HideHit", 0.5f);
        Invoke("ResetHit", 1.5f);
        --this.hitPoints;
        if (this.hitPoints == 0) {
            moveSpeed= 0;
            this.spriteRenderer.enabled= false;
            // A negative X scale means the boss faces left, so DeathSequence is mirrored to match.
            if (!(transform.localScale.x >= 0)) {
				Vector3 localScale= transform.Find("DeathSequence").localScale;
                localScale.x *= -1;
				transform.Find("DeathSequence").localScale= localScale;
            }
            transform.Find("DeathSequence").gameObject.SetActive(true);
            Globals.score += 200;
            Invoke("LevelClear", 10f);
        }
    }

    public virtual void HideHit ()
    {
        transform.Find("Hit").gameObject.SetActive(false);
    }

    public virtual void ResetHit ()
    {
        this.isHit= false;
        transform.Find("Hit").gameObject.SetActive(false);
    }

    public virtual void LevelClear ()
    {
        Application.LoadLevel("LevelClear");
    }
}
