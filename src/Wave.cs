/*
 * Plays the Animator's "Wave" state once animationOffest seconds have passed after Start.
 */
using System;
using UnityEngine;

[Serializable]
public class Wave : MonoBehaviour
{
    public float animationOffest;
    public Animator animator_;

    public virtual void Start()
    {
        animator_ = (Animator)GetComponent(typeof(Animator));
        // Invoke finds startAnimation by its name, so renaming the method silently stops playback.
        Invoke("startAnimation", animationOffest);
    }

    public virtual void startAnimation()
    {
        animator_.Play("Wave");
    }

    public virtual void Update()
    {
    }
}
