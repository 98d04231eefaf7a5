/*
 * Connects the game to Google Play Games. Each public entry point activates the Play Games
 * platform, authenticates the local user through Unity's Social API, and acts only inside the
 * success callback. After a successful login, loginGoogle reports the diamond count as the
 * leaderboard score, fully unlocks every achievement whose condition Check confirms, and then
 * enables the achievement and leaderboard buttons. Check maps each AchievementID position to a
 * threshold on counts kept in CommonData.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.Impl;

public class GoogleServiceManagerScript : MonoBehaviour {

	public GameObject achiveButtonObj;
	public GameObject leaderButtonObj;

	// リーダーボードのID
	private string LeaderboardID = "YOUR_LEADERBOARD_ID";

	/// <summary>
	/// アチーブメント群のID
	/// </summary>
	private string[]  AchievementID = new string [] {
		"YOUR_ACHIEVEMENT_ID_0",
		"YOUR_ACHIEVEMENT_ID_1",
		"YOUR_ACHIEVEMENT_ID_2",
		"YOUR_ACHIEVEMENT_ID_3",
		"YOUR_ACHIEVEMENT_ID_4",
		"YOUR_ACHIEVEMENT_ID_5",
		"YOUR_ACHIEVEMENT_ID_6",
		"YOUR_ACHIEVEMENT_ID_7",
		"YOUR_ACHIEVEMENT_ID_8",
		"YOUR_ACHIEVEMENT_ID_9",
		"YOUR_ACHIEVEMENT_ID_10"
	};

	// Use this for initialization
	void Start () {

	}

	public void loginGoogle(){
		Debug.Log ("Google Login");
		GooglePlayGames.PlayGamesPlatform.Activate();
		Debug.Log ("Google Activate");
		// Authenticate delivers its outcome through this callback; on failure nothing happens, so
		// both buttons keep their current state.
		Social.localUser.Authenticate ((bool success) => {
			Debug.Log ("Google Authenticate:" + success);
			if(success){

				updateScore(CommonData.Instance.getDiamondGotCount());

				CheckAchievements();

				// Blocks the calling thread for one second before the two buttons become
				// interactable.
				System.Threading.Thread.Sleep(1000);
				achiveButtonObj.GetComponent<Button>().interactable = true;
				leaderButtonObj.GetComponent<Button>().interactable = true;
			}
		});
	}

	public void showLeaderBord(){
		Debug.Log ("Google Login");
		GooglePlayGames.PlayGamesPlatform.Activate();
		Debug.Log ("Google Activate");
		Social.localUser.Authenticate ((bool success) => {
			Debug.Log ("Google Authenticate:" + success);
			if(success){
				Social.ShowLeaderboardUI();
			}
		});

	}
	public void showAchievements(){
		Debug.Log ("Google Login");
		GooglePlayGames.PlayGamesPlatform.Activate();
		Debug.Log ("Google Activate");
		Social.localUser.Authenticate ((bool success) => {
			Debug.Log ("Google Authenticate:" + success);
			if(success){
				Social.ShowAchievementsUI();
			}
		});
	}

	/// <summary>
	/// Sends the value to LeaderboardID; the callback ignores the outcome, so a failed report is
	/// neither retried nor logged.
	/// </summary>
	void updateScore(int hightScore) {
		Social.ReportScore(hightScore, this.LeaderboardID, success => {
			if(success) { return; }
		});
	}

	/// <summary>
	/// type indexes AchievementID, so only 0 to 10 are valid. setPoint is passed straight through
	/// as the progress value.
	/// </summary>
	public bool registAchievement(int type , float setPoint) {
		Debug.Log (AchievementID [type]);
		
		bool rtn = false;
		
		Social.ReportProgress(this.AchievementID[type], setPoint, success => {
			if(success){
				
				Debug.Log ("GooglePlayGamesSetAchievement successful");
				rtn = true;
			}else{
				
				Debug.Log ("GooglePlayGamesSetAchievement failed");
				rtn = false;
			}
		});
		return rtn;
	}

	/// <summary>
	/// 条件を満たした実績を一括で解除する
	/// </summary>
	public void CheckAchievements () {
		// Every index is checked on each call, and each one that passes is reported again at
		// 100.0, which is full completion.
		for(int i=0; i<AchievementID.Length; i++) {
			if(Check(i)) {
				Debug.Log("check i="+i+" true");
				Social.ReportProgress(this.AchievementID [i], 100.0,success => {
				});
			}else{
				Debug.Log("check i="+i+" false");
			}
		}
	}

	/// <summary>
	/// id follows AchievementID positions, and ids outside 0 to 10 fall to default and return
	/// false. For example, 45 stage clears make ids 0 and 1 true, while 30 clears make only id 0
	/// true.
	/// </summary>
	private bool Check (int id) {
		Debug.Log(""+CommonData.Instance.getStageClearCount());
		switch(id)
		{
		case 0:
			if (CommonData.Instance.getStageClearCount () >= 20) {
				return true;
			}
			return false;
		case 1:
			if (CommonData.Instance.getStageClearCount () >= 40){
				return true;
			}
			return false;
		//星の合計は？
		case 2:
			if (CommonData.Instance.getStarCount () >= 50){
				return true;
			}
			return false;
		case 3:
			if (CommonData.Instance.getStarCount () >= 100){
				return true;
			}
			return false;
		case 4:
			if (CommonData.Instance.getStarCount () >= 120){
				return true;
			}
			return false;
		//事故死
		case 5:
			if (CommonData.Instance.getDeadCount () >= 100){
				return true;
			}
			return false;
		case 6:
			// Id 6 holds only when none of the first three powerStatus entries equals "1".
			for(int i=0; i<3;i++){
				if(CommonData.Instance.powerStatus[i] == "1"){
					return false;
				}
			}
				return true;
		case 7:
			if (CommonData.Instance.getCompStageCount () >= 10){
				return true;
			}
			return false;
		case 8:
			if (CommonData.Instance.getCompStageCount () >= 20){
				return true;
			}
			return false;
		case 9:
			if (CommonData.Instance.getCompStageCount () >= 30){
				return true;
			}
			return false;
		case 10:
			if (CommonData.Instance.getCompStageCount () >= 40){
				return true;
			}
			return false;
		default:
			return false;
		}
	}

}
