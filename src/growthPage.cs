using UnityEngine;

public class GrowthPage : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Logs a Flurry "Growth" event, then loads the Growth scene by name.
	/// </summary>
	public void showGrowthPage(){
		FlurryManager.logEvent("Growth");
		Application.LoadLevel ("Growth");
	}
}
