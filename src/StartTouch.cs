/*
 * A click plays the fade animation and sound, then 0.3 seconds later sets startedflag and hides
 * matome; once startedflag is set, this object deactivates itself.
 */
using UnityEngine;

public class StartTouch : MonoBehaviour {
	
	public GameObject matome;
	
	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update () {
		if(CommonData.Instance.startedflag){
			this.gameObject.SetActive (false);
		}
		if(Input.GetMouseButtonDown(0)){
			this.animation.Play("fadepanel");
			this.audio.Play();
			this.Invoke("StartedFlagOn", 0.3f);
		}
	}
	void StartedFlagOn(){
		CommonData.Instance.startedflag = true;
		matome.SetActive (false);
		FlurryManager.logEvent ("Start");
	}
}
