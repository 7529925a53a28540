/*
 * Reads the furthest level reached from PlayerPrefs, shows either Start or ReStart and Continue,
 * and slides this strip left from one slot past its middle until the reached level's slot lines
 * up.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelSelect : MonoBehaviour
{
    private float sizePerLevel = 6.825f;
    private float levelCount = 16f;
    private float destinationLevel= 1f;
    private float destinationPosition;
    private float scrollSpeed= 10f;

    // Use this for initialization
    public virtual void Start ()
    {
        string maxLevel= PlayerPrefs.GetString("LevelReached");
        if (string.IsNullOrEmpty(maxLevel)) {
            maxLevel= "Level1";
        }
        if (maxLevel == "Level1") {
            GameObject.Find("ReStart").active= false;
            GameObject.Find("Continue").active= false;
        }
        if (maxLevel != "Level1") {
            GameObject.Find("Start").active= false;
        }
        this.destinationLevel= getLevelNumber(maxLevel);
        // With 16 slots of 6.825, the middle is 54.6; for Level3 the target is 54.6 − 17.0625 =
        // 37.5375, and the strip starts at 61.425.
        float middlePoint= (levelCount / 2) * (sizePerLevel);
        this.destinationPosition= middlePoint - ((this.destinationLevel - 1) * sizePerLevel + sizePerLevel / 2);
        float xPosition= middlePoint + sizePerLevel;
        Vector3 position= transform.position;
		position.x= xPosition;
		transform.position= position;
    }

    // Update is called once per frame
    public virtual void Update ()
    {
        // Moves only while right of the target, so it can stop up to one frame's step past it.
        if (transform.position.x > this.destinationPosition) {
            Vector3 position= transform.position;
            position.x= transform.position.x - this.scrollSpeed * Time.deltaTime;
            transform.position= position;
        }
    }

    public virtual int getLevelNumber (string levelName)
    {
        if (levelName.StartsWith("Level")) {
            return int.Parse(levelName.Replace("Level", ""));
        }
        if (levelName.StartsWith("JetPack")) {
            // JetPack n maps to slot 4n − 2 and Bossman n to 4n, e.g. JetPack2 is 6; unknown names
            // give 0.
            return int.Parse(levelName.Replace("JetPack", "")) * 4 - 2;
        }
        if (levelName.StartsWith("Bossman")) {
            return int.Parse(levelName.Replace("Bossman", "")) * 4;
        }
        return 0;
    }
}
