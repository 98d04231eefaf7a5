/*
 * Drives the magnet upgrade button. Each frame it mirrors the currency and magnet level from
 * CommonData onto the text fields, and it allows the button only while magnetLevelCriteria has a
 * price for the current level that the currency can cover. A successful doLevelUp deducts that
 * price, saves the new level and currency, refreshes the display, and fades in the GrowthPop
 * pop-up.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames.BasicApi;

public class GrowthMagnet : MonoBehaviour {

	public GameObject amountTextObj;
	public GameObject levelTextObj;
	public GameObject decreaseTextObj;
	public GameObject popObj;
	public GameObject[] levelObj = new GameObject[8];
	int level = 1;

	// Use this for initialization
	void Start () {
		updateData ();
	}
	
	// Update is called once per frame
	void Update () {
		updateData ();
	}

	void updateData(){
		UnityEngine.UI.Text amountText = (UnityEngine.UI.Text)amountTextObj.GetComponent("Text");
		amountText.text = "" + CommonData.Instance.currency;

		// The magnet level comes from its string slot at magnetIndex; a value that is not numeric
		// makes int.Parse throw.
		level = int.Parse (CommonData.Instance.powerStatus [CommonData.magnetIndex]);
		
		UnityEngine.UI.Text levelText = (UnityEngine.UI.Text)levelTextObj.GetComponent("Text");
		levelText.text = "" + level;
		
		// Only activates objects, so lowering the stored level would leave higher indicators
		// showing.
		for (int i=1; i<=level; i++) {
			levelObj [i].SetActive (true);
		}


		UnityEngine.UI.Text decText = (UnityEngine.UI.Text)decreaseTextObj.GetComponent("Text");
		// When the level equals the table length no upgrade remains: the text is blanked and the
		// button turned off.
		if(level == CommonData.Instance.magnetLevelCriteria.Length){
			decText.text = "";
			transform.GetComponent<Button>().interactable = false;
		}else{
			decText.text = "" + CommonData.Instance.magnetLevelCriteria [level];
			if (! checkCriteria ()) {
				transform.GetComponent<Button> ().interactable = false;
				transform.GetComponent<CanvasGroup> ().alpha = 0.6f;
			} else {
				transform.GetComponent<Button> ().interactable = true;
				transform.GetComponent<CanvasGroup> ().alpha = 1.0f;
			}
		}
		
	}
	

	public void doLevelUp(){

		if (!checkCriteria ()) {
			return;
		}

		int prevLevel=level;

		level++;
		// Uses prevLevel so the price matches the level being left; level 3 pays
		// magnetLevelCriteria[3] and becomes 4.
		decreaseCrrency(CommonData.Instance.magnetLevelCriteria[prevLevel]);

		updateData (); 

		GrowthPop growthPop = (GrowthPop) popObj.GetComponent ("GrowthPop");
		growthPop.fadeIn ();

	}

	bool checkCriteria(){
		if (level < CommonData.Instance.magnetLevelCriteria.Length &&
			CommonData.Instance.currency >= CommonData.Instance.magnetLevelCriteria [level]) {
			return true;
		}
		return false;
	}

	void decreaseCrrency(int value){
		CommonData.Instance.currency -= value;
		CommonData.Instance.powerStatus[CommonData.magnetIndex] = "" + level;
		CommonData.Instance.saveCurrency ();
		CommonData.Instance.savePowerStatus ();
	}

	void fadeInFadeOut(){
		// Uses iTween to fade the object named hoge to alpha 0 over half a second.
		iTween.FadeTo(GameObject.Find("hoge"),iTween.Hash("alpha",0,"time",0.5f));
	}

}
