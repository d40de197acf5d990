using UnityEngine;

public class Score : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Moves one unit forward per frame to keep pace with the view.
		transform.Translate( 0, 0, 1);
	}
}
