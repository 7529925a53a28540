/*
 * Spawns a copy of either the roof or the floor stalactite prefab every interval seconds and
 * parents it under the Floor child. isScrolling is read by JetPackBgScroll and cleared by JetPack
 * on a crash.
 */
using System;
using UnityEngine;

[Serializable]
public class JetPackScroll : MonoBehaviour
{
    public bool isScrolling= true;
    public GameObject stalactiteFloor;
    public GameObject stalactiteRoof;
    public Sprite stalactiteSprite;

    private Transform floor;
    private float interval= 2f;

    // Use this for initialization
    public virtual void Start ()
    {
        floor= transform.Find("Floor");
        spawnNewStalactiteTimer();
    }

    // Update is called once per frame
    public virtual void Update ()
    {
    }

    public virtual void spawnNewStalactiteTimer ()
    {
        // With int arguments Random.Range returns 0 or 1, so each side has even odds and 1 picks
        // the roof.
        spawnNewStalactite(UnityEngine.Random.Range(0, 2) != 0 ? stalactiteRoof : stalactiteFloor);
        Invoke("spawnNewStalactiteTimer", interval);
    }

    public virtual void spawnNewStalactite (GameObject stalactite)
    {
        GameObject newStalactite= (GameObject) GameObject.Instantiate(stalactite, stalactite.transform.position, Quaternion.identity);
		Quaternion rotation= newStalactite.transform.rotation;
		rotation.z= 1;
		newStalactite.transform.rotation= rotation;
        newStalactite.transform.parent= floor;
        if (stalactiteSprite!=null) {
			(newStalactite.renderer as SpriteRenderer).sprite= stalactiteSprite;
        }
    }
}
