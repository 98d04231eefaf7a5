using UnityEngine;

public class adpause : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Looked up by name every frame; an "AdManager" object with that component must exist.
		AdManager adManagerScript = (AdManager) GameObject.Find("AdManager").GetComponent("AdManager");
		// All game audio is muted while an interstitial ad is shown.
		if (adManagerScript.isInterstitialOpen)
		{
			AudioListener.pause = true;
		}
		else
		{
			AudioListener.pause = false;
		}
	}
}
