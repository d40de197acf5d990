/*
 * Lays down ground tiles in a line. Start places one random tile at the spawner. Then, every
 * frame, Update steps the spawner toward negative x and places another tile. Each tile is picked
 * from four prefabs with equal chance.
 */
using UnityEngine;

public 	class GroundManager : MonoBehaviour {
	
	public GameObject GreenGroundPrefab;
	public GameObject RedGroundPrefab;
	public GameObject BlueGroundPrefab;
	public GameObject GrayGroundPrefab;
	
	// Use this for initialization
	void Start () {
		// Random.Range with int arguments excludes the upper bound, so i is 0 to 3 and exactly one
		// branch runs.
		int i = Random.Range(0, 4);
		if (i == 0)
		{
			Instantiate(GreenGroundPrefab, transform.position, transform.rotation);
		}
		if (i == 1)
		{
			Instantiate(RedGroundPrefab, transform.position, transform.rotation);
		}
		if (i == 2)
		{
			Instantiate(BlueGroundPrefab, transform.position, transform.rotation);
		}
		if (i == 3)
		{
			Instantiate(GrayGroundPrefab, transform.position, transform.rotation);
		}
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = new Vector3 (transform.position.x - 20 + 0.1f * Time.deltaTime, transform.position.y, transform.position.z);
		int i = Random.Range(0, 4);
		if (i == 0)
		{
			Instantiate(GreenGroundPrefab, transform.position, transform.rotation);
		}
		if (i == 1)
		{
			Instantiate(RedGroundPrefab, transform.position, transform.rotation);
		}
		if (i == 2)
		{
			Instantiate(BlueGroundPrefab, transform.position, transform.rotation);
		}
		if (i == 3)
		{
			Instantiate(GrayGroundPrefab, transform.position, transform.rotation);
		}
	}
}
