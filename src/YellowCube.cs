using UnityEngine;

public class YellowCube : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 10 degrees per frame, independent of frame time.
		transform.Rotate(0, 10, 0);
	}
}
