using UnityEngine;

public class Camera : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Moves forward one unit per frame, so speed depends on frame rate.
		transform.Translate( 0, 0, 1 + 0.1f * Time.deltaTime );


	
	}
}
