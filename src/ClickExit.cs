/*
 * ClickExits quits the application, the same as Quit.Exit.
 */
using UnityEngine;

public class ClickExit : MonoBehaviour {
	
	public void ClickExits()
	{
		Application.Quit();
	}
	
}
