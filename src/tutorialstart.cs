using UnityEngine;

/// <summary>
/// On "Tutorial": shows the stage's tutorial panel when the opening pan ends.
/// </summary>
public class tutorialstart : MonoBehaviour {

	public GameObject tutorial;

	public void showTutorial(){
		tutorial.SetActive(true);
	}
}
