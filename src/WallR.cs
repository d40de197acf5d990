using UnityEngine;

public class WallR : MonoBehaviour {
	
	public GameObject wallRightPrefab;
	
	// Use this for initialization
	void Start () {
		Instantiate (wallRightPrefab, transform.position, transform.rotation);
	}
	
	// Update is called once per frame
	void Update () {
		// Steps 5 units along negative x per frame and places a new wall segment there.
		transform.position = new Vector3 (transform.position.x - 5, transform.position.y, transform.position.z);
		Instantiate (wallRightPrefab, transform.position, transform.rotation);
	}
}
