using System;
using UnityEngine;

/**
 * The Success screen brings you back to Level Select.
 */
[Serializable]
public class LevelClearButton : MonoBehaviour
{
    private bool isTouched;

    //Automatically brings back to Level Select after 3 seconds PLUS intro/fade time
    public virtual void Start ()
    {
        Invoke("gotoLevelSelect", 4f);
    }

    //Brings player to max level attained
    public virtual void gotoLevelSelect ()
    {
        // Progress is saved only for real levels; the Completion target is never stored as
        // LevelReached.
        if (Globals.nextLevel == "Completion") {
            Application.LoadLevel("Completion");
        } else {
            PlayerPrefs.SetString("LevelReached", Globals.nextLevel);
            PlayerPrefs.Save();
            Application.LoadLevel("LevelSelect");
        }
    }

    public virtual void Update ()
    {
    }
}
