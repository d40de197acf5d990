/*
 * Loads the scene whose build index is passed to change.
 */
using UnityEngine;

public class ChangeScene : MonoBehaviour {
	
	public void change(int scene)
	{
		Application.LoadLevel(scene);
	}
	
}
