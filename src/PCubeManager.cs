/*
 * Start spawns a purple cube at the spawner. Then, every frame, Update moves the spawner 100 units
 * along negative x and spawns another.
 */
using UnityEngine;

public class PCubeManager : MonoBehaviour {
	
	public GameObject PurpleCubePrefab;
	
	// Use this for initialization
	void Start () {
		Instantiate (PurpleCubePrefab, transform.position, transform.rotation);
	}
	
	// Update is called once per frame
	void Update () {
		// i is 0 to 2, so z shifts by +0.5, by -0.5 or not at all, and the cubes drift sideways at
		// random.
		int i = Random.Range (0,3);
		if (i == 0){
			transform.position = new Vector3 (transform.position.x - 100, transform.position.y, transform.position.z + 0.5f);
		}
		if (i == 1){
			transform.position = new Vector3 (transform.position.x - 100, transform.position.y, transform.position.z - 0.5f);
		}
		if (i == 2){
			transform.position = new Vector3 (transform.position.x - 100, transform.position.y, transform.position.z);
		}
		Instantiate (PurpleCubePrefab, transform.position, transform.rotation);

	}
}
