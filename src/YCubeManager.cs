/*
 * Start spawns a yellow cube at the spawner. Then, every frame, Update moves the spawner 10 units
 * along negative x and spawns another.
 */
using UnityEngine;

public class YCubeManager : MonoBehaviour {
	
	public GameObject YellowCubePrefab;
	
	// Use this for initialization
	void Start () {
		Instantiate (YellowCubePrefab, transform.position, transform.rotation);
	}
	
	// Update is called once per frame
	void Update () {
		// i is 0 to 2, so z shifts by +1, by -1 or not at all, and the cubes wander sideways at
		// random.
		int i = Random.Range (0,3);
		if (i == 0){
			transform.position = new Vector3 (transform.position.x - 10, transform.position.y, transform.position.z + 1);
		}
		if (i == 1){
			transform.position = new Vector3 (transform.position.x - 10, transform.position.y, transform.position.z - 1);
		}
		if (i == 2){
			transform.position = new Vector3 (transform.position.x - 10, transform.position.y, transform.position.z);
		}
		Instantiate (YellowCubePrefab, transform.position, transform.rotation);
	}
}
