/*
 * Drives the hat upgrade button with the same per-frame cycle. It reads the currency and the hat
 * level from CommonData, shows the next price, and dims and disables the button when that price
 * cannot be paid. doLevelUp charges hatLevelCriteria at the current level, stores the incremented
 * level in powerStatus, saves both values, refreshes, and plays the pop-up.
 */
using UnityEngine;
using UnityEngine.UI;

public class GrowthHat : MonoBehaviour {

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

		// Parsing happens every frame, so a non-numeric hat entry throws here on each Update.
		level = int.Parse (CommonData.Instance.powerStatus [CommonData.hatIndex]);

		UnityEngine.UI.Text levelText = (UnityEngine.UI.Text)levelTextObj.GetComponent("Text");
		levelText.text = "" + level;

		// Enabling indicators from index 1 up to level requires level to stay at 7 or below,
		// because levelObj holds 8 entries.
		for (int i=1; i<=level; i++) {
			levelObj [i].SetActive (true);
		}

		UnityEngine.UI.Text decText = (UnityEngine.UI.Text)decreaseTextObj.GetComponent("Text");
		// The last level is reached when level equals the criteria length; beyond that, indexing
		// hatLevelCriteria[level] would go out of range.
		if(level == CommonData.Instance.hatLevelCriteria.Length){
			decText.text = "";
			transform.GetComponent<Button>().interactable = false;
		}else{
			decText.text = "" + CommonData.Instance.hatLevelCriteria [level];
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
		// Charged at the pre-increment level: from level 1, hatLevelCriteria[1] is deducted and 2
		// is saved.
		decreaseCrrency(CommonData.Instance.hatLevelCriteria[prevLevel]);

		updateData ();

		GrowthPop growthPop = (GrowthPop) popObj.GetComponent ("GrowthPop");
		growthPop.fadeIn ();

	}

	bool checkCriteria(){
		if (level < CommonData.Instance.hatLevelCriteria.Length &&
		CommonData.Instance.currency >= CommonData.Instance.hatLevelCriteria [level]) {
			return true;
		}
		return false;
	}

	void decreaseCrrency(int value){
		CommonData.Instance.currency -= value;
		CommonData.Instance.powerStatus[CommonData.hatIndex] = "" + level;
		CommonData.Instance.saveCurrency ();
		CommonData.Instance.savePowerStatus ();
	}
}
