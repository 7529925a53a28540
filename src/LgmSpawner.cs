using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class LgmSpawner : MonoBehaviour
{
    public GameObject lgm;
    public bool isSlowMo;
    public Sprite[] sprites;
    public Sprite[] levelSprites;
    public bool isInverse;

    private Hashtable spriteTable= new Hashtable();
    private Hashtable levelSpriteTable= new Hashtable();
    private int lgmHits;
    private float lgmBackSlideSpeed;

    public virtual void Start ()
    {
        // Initialize spriteTable containing all the default LGMs animations
        for (int i = 0; i < sprites.Length; ++i) {
            // Sprites are keyed by name; Hashtable.Add throws on a duplicate name.
            spriteTable.Add(sprites[i].name, sprites[i]);
        }
        // Initialize levelSpriteTable to store the sprites of the special LGMs that come from the closet
        for (int j = 0; j < levelSprites.Length; ++j) {
            levelSpriteTable.Add(levelSprites[j].name, levelSprites[j]);
        }
        // The first LGM appears 2 seconds after Start.
        Invoke("respawn", 2f);
        LevelSettings gamePlay= (LevelSettings) GameObject.Find("GamePlay").GetComponent(typeof(LevelSettings));
        this.lgmHits= gamePlay.lgmHits;
        this.lgmBackSlideSpeed= gamePlay.lgmBackSlideSpeed;
    }

    public virtual void Update ()
    {
    }

    public virtual void respawn ()
    {
        GameObject newLGM= (GameObject) GameObject.Instantiate(lgm, gameObject.transform.position, Quaternion.identity);
        //If LGM sprites are replaced by the Level specific ones ("levelSprites")
        if (levelSprites.Length > 0) {
            Sprite[] lgmSprites= ((LGM) newLGM.GetComponent(typeof(LGM))).sprites;
            for (int i = 0; i < lgmSprites.Length; ++i) {
                // Each sprite is swapped for the level sprite of the same name, so levelSprites
                // must contain every name used by the prefab; a missing name yields null.
                lgmSprites[i]= (Sprite) levelSpriteTable[lgmSprites[i].name];
            }
        }
        //If "isInverse" is true, the LGM animations switch to a Burning LGM, and burn it in 2 seconds
        if (isInverse) {
            Sprite[] lgmSprites= ((LGM) newLGM.GetComponent(typeof(LGM))).sprites;
            for (int i = 0; i < lgmSprites.Length; ++i) {
                // The prefab sprite array is changed directly; whether this touches only the new
                // LGM depends on Unity copying arrays on instantiate.
                lgmSprites[i]= (Sprite) spriteTable[lgmSprites[i].name];
            }
            ((LGM) newLGM.GetComponent(typeof(LGM))).isNuked= true;
        }
        //Pass LGM hits & LGM backslide speed configured on the Level settings
        ((LGM) newLGM.GetComponent(typeof(LGM))).hits= this.lgmHits;
        ((LGM) newLGM.GetComponent(typeof(LGM))).backSlideSpeed= this.lgmBackSlideSpeed;
        newLGM.transform.parent= transform;
        newLGM.SetActive(true);
        if (isInverse) {
            ((LGM) newLGM.GetComponent(typeof(LGM))).BurnInSeconds(2f);
        }
        // After the first, LGMs spawn at random gaps of 0.5 to 2 seconds.
        Invoke("respawn", UnityEngine.Random.Range(0.5f, 2f));
    }

    //Slows down LGMs when a baseball is hit
    public virtual void ActivateSlowMo (float duration)
    {
        isSlowMo= true;
        // An overlapping call replaces the pending deactivate, so slow motion runs its new duration.
        CancelInvoke("deActivateSlowMo");
        Invoke("deActivateSlowMo", duration);
    }

    private void deActivateSlowMo ()
    {
        isSlowMo= false;
    }

}
