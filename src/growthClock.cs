/*
 * Drives the clock upgrade button. Every frame it reads the currency and the clock level from
 * CommonData, shows them, and enables the button only when a next level exists and the currency
 * covers its price. doLevelUp deducts the price, writes the new level back, saves both values,
 * redraws, and starts the GrowthPop fade. clockLevelCriteria[level] is the price of going from
 * level to level + 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class GrowthClock : MonoBehaviour {
	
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

		// The level is stored as a string and parsed on every frame; int.Parse throws if the entry
		// is not a number.
		level = int.Parse (CommonData.Instance.powerStatus [CommonData.clockIndex]);

		UnityEngine.UI.Text levelText = (UnityEngine.UI.Text)levelTextObj.GetComponent("Text");
		levelText.text = "" + level;

		// Indicators 1 through level are switched on and never off, so level must stay below
		// levelObj's length of 8.
		for (int i=1; i<=level; i++) {
			levelObj [i].SetActive (true);
		}

		UnityEngine.UI.Text decText = (UnityEngine.UI.Text)decreaseTextObj.GetComponent("Text");
		// At the last level there is no next price, so the cost text is blanked and the button
		// disabled.
		if(level == CommonData.Instance.clockLevelCriteria.Length){
			decText.text = "";
			transform.GetComponent<Button>().interactable = false;
		}else{
			decText.text = "" + CommonData.Instance.clockLevelCriteria [level];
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
		// The price is read with the old level. For example, at level 2 it charges
		// clockLevelCriteria[2], and then level 3 is saved.
		decreaseCrrency(CommonData.Instance.clockLevelCriteria[prevLevel]);

		updateData (); 

		GrowthPop growthPop = (GrowthPop) popObj.GetComponent ("GrowthPop");
		growthPop.fadeIn ();

	}

	bool checkCriteria(){
		if (level < CommonData.Instance.clockLevelCriteria.Length &&
			CommonData.Instance.currency >= CommonData.Instance.clockLevelCriteria [level]) {
			return true;
		}
		return false;
	}

	void decreaseCrrency(int value){
		CommonData.Instance.currency -= value;
		CommonData.Instance.powerStatus[CommonData.clockIndex] = "" + level;
		CommonData.Instance.saveCurrency ();
		CommonData.Instance.savePowerStatus ();
	}
}
