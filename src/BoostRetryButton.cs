/*
 * Enables a rewarded video button once a video is ready in zone V4VCZone1; pressing it mutes the
 * camera's sound and shows the ad, and a successful reward calls the pause object's boost retry
 * before sound is restored.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoostRetryButton : MonoBehaviour {

	bool isFirstDone = false;

	// Use this for initialization
	void Start () {
		string stageStr = Application.loadedLevelName;
		string[] stageStrA = stageStr.Split('_');
		// Expects a loaded level name such as Stage_7, whose part after the first underscore
		// parses as an integer; otherwise the index or Parse throws.
		int x = int.Parse(stageStrA[1]);
		if(x >= 7)
		{
			gameObject.SetActive(true);
		}
		else
		{
			gameObject.SetActive(false);
		}
		gameObject.SetActive(true);
		
		Button buttonScript = this.transform.GetComponent("Button") as Button ;
		buttonScript.interactable = false;
		
	}

	
	// Update is called once per frame
	void Update () {
		
		// Polls every frame until a video is available; the result callback clears the flag so
		// polling resumes after each ad.
		if(!isFirstDone)
		{
			showAdButton();
		}
	}

	public void showAd()
	{
		GameObject mainCameraObj = GameObject.Find("Main Camera");
		if(mainCameraObj != null)
		{
			mainCameraObj.SendMessage("Muon");
			resultsoundOn.stop = true;
		}

		// The handler is added before each showing and removed in the callback, so one press
		// registers it once.
		ADCAdManager.AddOnV4VCResultMethod(OnV4VCResultNew);
		ADCAdManager.ShowVideoAdByZoneKey("V4VCZone1", false, false);
		
		Button buttonScript = this.transform.GetComponent("Button") as Button ;
		buttonScript.interactable = false;
		
	}
	
	//広告のメソッド^^
	void showAdButton()
	{
		if (ADCAdManager.IsVideoAvailableByZoneKey("V4VCZone1"))
		{
			Button buttonScript = this.transform.GetComponent("Button") as Button ;
			buttonScript.interactable = true;
			isFirstDone = true;
		}
	}
	
	void OnV4VCResultNew(bool success, string name, int amount)
	{	
		Pause pauseScript = GameObject.Find("Pause").GetComponent("Pause") as Pause;
		if(success){
			pauseScript.BoostRetrydo();
		}
		isFirstDone = false;
		
		// Unsubscribe from the V4VC complete delegate
		ADCAdManager.RemoveOnV4VCResultMethod(OnV4VCResultNew);

		GameObject mainCameraObj = GameObject.Find("Main Camera");
		if(mainCameraObj != null)
		{
			mainCameraObj.SendMessage("Result");
			resultsoundOn.stop = false;
		}
	}
}
