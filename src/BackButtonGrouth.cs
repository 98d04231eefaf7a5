using UnityEngine;

public class BackButtonGrouth : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Unity reports the Android back key as Escape; on Android it returns to the Menu scene.
		if(Application.platform == RuntimePlatform.Android)
		{
			if(Input.GetKeyUp (KeyCode.Escape))
			{
				Application.LoadLevel("Menu");
			}
		}
	}
}
