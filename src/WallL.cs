using UnityEngine;

public class WallL : MonoBehaviour {
	
	public GameObject wallLeftPrefab;
	
	// Use this for initialization
	void Start () {
		Instantiate (wallLeftPrefab, transform.position, transform.rotation);
	}
	
	// Update is called once per frame
	void Update () {
		// Steps 5 units along negative x per frame and places a new wall segment there.
		transform.position = new Vector3 (transform.position.x - 5, transform.position.y, transform.position.z);
		Instantiate (wallLeftPrefab, transform.position, transform.rotation);
	}
}
