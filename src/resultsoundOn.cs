using UnityEngine;

/// <summary>
/// Plays the result sound when its panel shows, unless a rewarded video has stopped the sound.
/// </summary>
public class resultsoundOn : MonoBehaviour {

	public static bool stop = false;

	void OnEnable () {
		if(!stop){
			audio.Play();
		}
	}
}
