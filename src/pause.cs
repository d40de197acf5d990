/*
 * Res restores timeScale to 1, which Sphere zeroes on pause, then loads Game.
 */
using UnityEngine;

public class pause : MonoBehaviour {
	
	public void Res()
	{
		Time.timeScale = 1;
		Application.LoadLevel("Game");
	}
}
