/*
 * Exit quits the application through Application.Quit and does nothing else.
 */
using UnityEngine;

public class Quit : MonoBehaviour {

	public void Exit()
	{
		Application.Quit();
	}
}
