using System;
using UnityEngine;

/**
 * Parses the Level settings from the GamePlay object, that function during game play.
 */
[Serializable]
public class LevelSettings : MonoBehaviour
{
    public int lgmHits;
    public float lgmBackSlideSpeed;
    public int passScore;
    public string nextLevel;
    public int themeIndex;
    public int maxBonuses;
    public int testBonusType;

    public virtual void Start ()
    {
        // Test mode sets the pass score to 200.
        Globals.levelPassScore= !Globals.isTestMode ? this.passScore : 200;
        Globals.nextLevel= this.nextLevel;
        Globals.thisLevel= Application.loadedLevelName;
        Globals.themeIndex= this.themeIndex;
    }

    public virtual void Update ()
    {
    }
}
