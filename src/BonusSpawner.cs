/*
 * Spawns bonus pickups on a random timer, each with a Bonus on a random tentacle plus its icon
 * under BonusIconHolder. Bonus calls QueueNextBonus when hit, so only one spawn is pending at a
 * time.
 */
using UnityEngine;
[System.Serializable]
public class BonusSpawner : MonoBehaviour {
	
	public GameObject bonus;
	public GameObject icon;
	private Transform iconHolder;

	public virtual void Start () 
	{
		iconHolder = this.transform.Find("BonusIconHolder");
		QueueNextBonus();
	}
	

	public virtual void Update () 
	{
		
	}
	
	public virtual void QueueNextBonus()
	{
		Invoke("spawnBonus", Random.Range(Globals.bonusMinTime, Globals.bonusMaxTime));
	}
	
	
	private void spawnBonus()
	{	
		// Integer Random.Range excludes its maximum, so tentacle is 1 to 4, matching objects
		// Tentacle1 to Tentacle4.
		GameObject newBonus = (GameObject) GameObject.Instantiate(bonus, this.gameObject.transform.position, Quaternion.identity );
		(newBonus.GetComponent(typeof(Bonus)) as Bonus).tentacle = Random.Range(1,5);
		
		GameObject newIcon = (GameObject) GameObject.Instantiate(icon, this.gameObject.transform.position, Quaternion.identity);
		newIcon.transform.parent = iconHolder;
		
		(newBonus.GetComponent(typeof(Bonus)) as Bonus).icon = newIcon;
		// The instance is activated only after tentacle and icon are set, because Bonus.Start
		// reads both.
		newBonus.SetActive(true);
	}
	
}
