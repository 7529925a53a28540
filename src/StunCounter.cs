/*
 * Keeps a four-slot stun array, created fresh in Start, and totals its slots on request.
 */
using System;
using UnityEngine;

[Serializable]
public class StunCounter : MonoBehaviour
{
    public int stunCount;
    public int[] stunArray;

    public virtual void Start()
    {
        stunArray = new int[4];
    }

    public virtual void Update()
    {
    }

    public virtual int GetStunCount()
    {
        int total = 0;
        // Reads exactly four slots whatever the array's length.
        for (var i = 0; i < 4; i++) total += stunArray[i];
        return total;
    }
}
