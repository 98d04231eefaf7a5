/*
 * Exposes a public method that quits the application, for UI events to call.
 */
using UnityEngine;

public class ApplicationManager : MonoBehaviour {
	
	public void Quit(){
		Application.Quit();
	}
}
