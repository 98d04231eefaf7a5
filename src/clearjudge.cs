/*
 * Handles a stage clear. Stageclear switches the music to the fanfare, sets the static Clearflag,
 * stops time, shows share, record and star results, pays a currency bonus and saves progress.
 * Per-stage data comes from CommonData, indexed by the number in the loaded scene name, and
 * OnEnable caches totalDiamond and gotDiamond. Scripts such as diamond, car and blast check
 * Clearflag to stop scoring and damage after a clear.
 */
using UnityEngine;
using UnityEngine.UI;

public class clearjudge : MonoBehaviour {

	public static int Clearflag;
	public GameObject clearUI;
	public GameObject newrecord;
	public GameObject completed;
	public GameObject clearshare;
	public GameObject perfectshare;
	public GameObject star1;
	public GameObject star2;
	public GameObject star3;
	public GameObject result5;
	public GameObject tutorialObj;

	public string totalDiamond;
	public string gotDiamond;
	public string[] stageNames;

	// Use this for initialization
	void Start () {
		// A static field keeps its value across scene loads, so Start resets it; it also calls
		// OnEnable again to refresh the cached stage values.
		Clearflag = 0;
		OnEnable ();
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnEnable () {
		stageNames = Application.loadedLevelName.Split ('_');
		totalDiamond = CommonData.Instance.stageDiamondTotal [int.Parse (stageNames[1])];
		gotDiamond = CommonData.Instance.stageDiamondGot[int.Parse (stageNames [1])];
	}
	
	void Stageclear(){
		GameObject bgmObj = GameObject.Find ("Main Camera");
		if (bgmObj != null) {
			bgmObj.SendMessage ("Result");
		}
		Clearflag = 1;
		Time.timeScale = 0;
		clearUI.SetActive(true);
		// Every branch but the perfect one shows the same clear share; a score above the saved best
		// also shows the new record.
		if (Score.Scorepoint >= int.Parse (gotDiamond)) {
			if (Score.Scorepoint >= int.Parse (totalDiamond)) {
				perfectshare.SetActive (true);
			} else if (Score.Scorepoint > int.Parse (gotDiamond)) {
				newrecord.SetActive (true);
				clearshare.SetActive (true);
			} else {
				clearshare.SetActive (true);
			}
		} else {
			clearshare.SetActive (true);
		}

		// The clear itself is one star. newStarBonus counts stars earned for the first time,
		// beginning with the clear star when stageClear is not yet "1".
		int newStarCount = 1;
		int newStarBonus = 0;
		if (CommonData.Instance.stageClear [int.Parse (stageNames [1])] != "1") {
			newStarBonus += 1;
		}
		
		GameObject limitObj = GameObject.Find ("Limit");
		Limit limitScript = limitObj.GetComponent<Limit> ();
		Debug.Log ("Limit:" + limitScript.limitTime);
		// The star2 display, its bonus eligibility and saveData all check stageMissionTime.
		if (limitScript.limitTime >= CommonData.Instance.stageMissionTime[int.Parse (stageNames[1])]) {
			star2.SetActive (true);
			newStarCount += 1;
			if(CommonData.Instance.stageMissionClear[int.Parse (stageNames[1])] != "1"){
				newStarBonus += 1;
			}
		}
		if (Score.Scorepoint >= int.Parse (totalDiamond)) {
			star3.SetActive (true);
			newStarCount += 1;
			// The diamond star counts as already held when the saved best equals the total,
			// compared as strings.
			if(CommonData.Instance.stageDiamondGot[int.Parse (stageNames [1])]  != "" + totalDiamond){
				newStarBonus += 1;
			}
		}
		if (newStarCount == 3) {
			completed.SetActive (true); //星がすべてそろってるとCOMPLETEを表示
		}

		Stage1Tutorial stage1Tutorial = (Stage1Tutorial)tutorialObj.GetComponent("Stage1Tutorial");
		stage1Tutorial.showStage1Tutorial();
		
		int gotStarCount = 0;
		if (CommonData.Instance.stageClear [int.Parse (stageNames [1])] == "1") {
			gotStarCount++;
		}
		if(CommonData.Instance.stageMissionClear[int.Parse (stageNames [1])] == "1"){
			gotStarCount++;
		}
		if(CommonData.Instance.stageDiamondGot[int.Parse (stageNames [1])] == ""+totalDiamond){
			gotStarCount++;
		}

		// Pays the gap between bonus tiers. With 1 star held and 2 new ones, calcClearBounus(3) -
		// calcClearBounus(1) = 250 - 100 = 150.
		int clearBonus = Mathf.Max (calcClearBounus (gotStarCount + newStarBonus) - calcClearBounus (gotStarCount), 0);

		Debug.Log (" newStarCount: " + newStarCount +" gotStarCount: " + gotStarCount);
		int defaultClearBonus = CommonData.Instance.stageDefaultClearBonus [int.Parse (stageNames [1])];
		clearBonus += defaultClearBonus;
		
		Text textUI = (Text)result5.GetComponent("Text");
		textUI.text= "" + clearBonus;
		CommonData.Instance.currency += clearBonus;
		CommonData.Instance.saveCurrency();
		saveData();
	}
	
	/// <summary>
	/// Writes "1,best,missionClear" under the PlayerPrefs key Stage_&lt;n&gt;. The best score only
	/// rises, and the mission flag stays "1" once set. loadSaveData then refreshes CommonData from
	/// the saved values.
	/// </summary>
	private void saveData(){
		
		string newDiamondValue = gotDiamond;
		if (Score.Scorepoint >= int.Parse (gotDiamond)) {
			newDiamondValue = "" + Score.Scorepoint;
		}

		Limit limitScript = (Limit) GameObject.Find ("Limit").GetComponent("Limit");
		string missionClear = CommonData.Instance.stageMissionClear [int.Parse (stageNames [1])];
		if(limitScript.limitTime >= CommonData.Instance.stageMissionTime[int.Parse (stageNames [1])]){
			missionClear = "1";
		}
		
		string[] saveData = new string[] { "1", newDiamondValue, missionClear};
		string SaveText = string.Join(",", saveData);
		PlayerPrefs.SetString("Stage_" + stageNames [1], SaveText);
		CommonData.Instance.loadSaveData ();
	}
	
	/// <summary>
	/// Maps a star count to its cumulative bonus: 1 gives 100, 2 gives 150, 3 gives 250, and any
	/// other count gives 0.
	/// </summary>
	int calcClearBounus(int starCount){
		if (starCount == 1){
			return 100;
		} else if (starCount == 2){
			return 150;
		} else if (starCount == 3){
			return 250;
		}
		return 0;
	}
}
