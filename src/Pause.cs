using UnityEngine;

/// <summary>
/// The stage's pause object; a watched rewarded video restarts the stage from here as a boosted retry.
/// </summary>
public class Pause : MonoBehaviour {

	public void BoostRetrydo(){
		CommonData.Instance.pushedRetryButton = true;
		CommonData.Instance.pushedBoostRetryButton = true;
		Time.timeScale = 1;
		// The same stage again; CameraScroll skips the opening pan on a retry.
		Application.LoadLevel (Application.loadedLevelName);
	}
}
