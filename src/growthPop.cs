/*
 * Shows a pop-up by fading its CanvasGroup in, holding it, then fading it out. fadeTime advances
 * 0.01 per frame, so the timing depends on frame rate. fadeIn activates unTcouchPanel, and the end
 * of the fade-out deactivates it.
 */
using UnityEngine;

public class GrowthPop : MonoBehaviour {

	public float fadeTime;
	public bool fadeInFlag=false;
	public bool fadeOutFlag=false;

	public GameObject unTcouchPanel;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (this.fadeInFlag) {

			fadeTime+=0.01f;
			CanvasGroup canvasGroup=(CanvasGroup) this.GetComponent("CanvasGroup");
			// Alpha reaches 1 at fadeTime 0.2, about 20 frames. The pop-up then stays up until
			// fadeTime passes 1.2, when fadeTime resets to 0 for the fade-out.
			canvasGroup.alpha=fadeTime/0.2f;
			if(fadeTime>1.2f){
				fadeInFlag=false;
				fadeTime=0.0f;
				fadeOutFlag=true;
			}
		}
		if (this.fadeOutFlag) {

			fadeTime+=0.01f;
			CanvasGroup canvasGroup=(CanvasGroup) this.GetComponent("CanvasGroup");
			// Alpha falls from 1 to 0 over about 50 frames.
			canvasGroup.alpha=1.0f-fadeTime/0.5f;
			if(fadeTime>0.5f){
				fadeOutFlag=false;
				if(unTcouchPanel!=null){
					unTcouchPanel.SetActive(false);
				}
			}

		}
	}

	public void fadeIn(){
		Debug.Log ("fadeIn");
		if (unTcouchPanel != null) {
			Debug.Log ("active");
			unTcouchPanel.SetActive (true);
		}

		fadeTime = 0.0f;
		fadeInFlag = true;

		if (this.audio != null) {
			this.audio.Play ();
		}
 	}

	public void fadeOut(){
		fadeTime = 0.0f;
		fadeOutFlag = true;
	}


}
