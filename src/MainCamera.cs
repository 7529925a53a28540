/*
 * Shakes the camera vertically between −0.3 and 0.3 while isEarthQuake is set, then restores the Y
 * saved at Start when the quake's timer runs out; LGM reads the flag to make LGMs jump.
 */
using System;
using UnityEngine;

[Serializable]
public class MainCamera : MonoBehaviour
{
    public bool isEarthQuake;

    private float earthQuakeLimit = 0.3f;
    private float earthQuakeSpeed = 7f;
    private float originalCameraY;

    //Save the original camera y-position
    public virtual void Start ()
    {
        this.originalCameraY= transform.position.y;
    }

    //Applies an up&down movement to the camera when the baseball element hits the stalagmite (isEarthQuake=true)
    public virtual void Update ()
    {
        if (isEarthQuake) {
            Vector3 position= transform.position;
            position.y= transform.position.y + (earthQuakeSpeed * Time.deltaTime);
            transform.position= position;
            // Clamps at the limit and reverses there: at 7 units per second a sweep from −0.3 to
            // 0.3 takes about 0.086 s.
            if (transform.position.y > earthQuakeLimit) {
                position= transform.position;
                position.y= earthQuakeLimit;
                transform.position= position;
            }
            if (transform.position.y < -earthQuakeLimit) {
                position= transform.position;
                position.y= -earthQuakeLimit;
                transform.position= position;
            }
            if (transform.position.y >= earthQuakeLimit || transform.position.y <= -earthQuakeLimit) {
                earthQuakeSpeed= -earthQuakeSpeed;
            }
        }
    }

    public virtual void StartEarthQuake (float duration)
    {
        isEarthQuake= true;
        // Cancelling first lets a new call restart the timer instead of an earlier one ending the
        // quake early.
        CancelInvoke("StopEarthQuake");
        Invoke("StopEarthQuake", duration);
    }

    public virtual void StopEarthQuake ()
    {
        isEarthQuake= false;
        Vector3 position = transform.position;
		position.y= this.originalCameraY;
		transform.position= position;
    }
}
