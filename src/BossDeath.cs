/*
 * Empty component whose Start and Update do nothing.
 */
using UnityEngine;

[System.Serializable]
public class BossDeath : MonoBehaviour {
	public virtual void Start () {
	}
	
	public virtual void Update () {
	}
}
