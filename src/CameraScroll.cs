/*
 * Puts the camera on the goal at stage start and, when doShowGoal is called, tweens it to just
 * above the player with iTween, then starts any tutorial and clears the retry flag. On a retry,
 * both the goal view and the tween are skipped.
 */
using UnityEngine;
using System.Collections;

public class CameraScroll : MonoBehaviour {

	public bool scrollDoneFlag = false;
	public GameObject player;
	public float playerx;
	public float playery;
	public float tweenTime = 3;

	// Use this for initialization
	void Start () {
		
		player = GameObject.Find("Player");
		playerx = player.transform.position.x;
		playery = player.transform.position.y;
		
		// On a retry the camera keeps its scene position, and the flag is cleared later in
		// CompleteHandler.
		if(isRetry())
		{
			return;
		}
		
		initCameraAtGoal();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void initCameraAtGoal()
	{

		GameObject g1 = GameObject.Find("goaldiamond 1");
		//最初のカメラの位置はゴール
		Camera.main.transform.position = new Vector3(g1.transform.position.x, g1.transform.position.y, -10);

	}

	public void doShowGoal()
	{
		if(isRetry())
		{
			CompleteHandler();
			return;
		}
		
		Hashtable args = new Hashtable();
		
		args.Add("x", playerx);
		//目的地からの位置が二.五くらいがよい。根拠はないが
		args.Add("y", playery+2.5f);
		args.Add("time", tweenTime);
		args.Add("delay", 1f);
		// iTween calls CompleteHandler on this object by name when the move ends, which is the one
		// second delay plus tweenTime, or 4 seconds with the default 3.
		args.Add("oncomplete", "CompleteHandler");
		args.Add("oncompletetarget", gameObject);
		args.Add("easetype", iTween.EaseType.easeInOutSine);
		iTween.MoveTo(Camera.main.gameObject, args);
	}

	void OnTriggerStay(Collider other)
	{
		Debug.Log("OnTriggerStay");
	}
	
	void StartHandler()
	{
		Debug.Log("StartHandler");
	}
	
	void UpdateHandler()
	{
		Debug.Log("UpdateHandler");
	}
	
	void CompleteHandler()
	{
		scrollDoneFlag = true;
		
		//チュートリアル表示
		GameObject tutoObj = GameObject.Find("Tutorial");
		if(tutoObj != null)
		{
			tutorialstart startScript = tutoObj.GetComponent("tutorialstart") as tutorialstart;
			if(startScript != null)
			{
				startScript.showTutorial();
			}
		}
		
		CommonData.Instance.pushedRetryButton = false;
	}
	
	bool isRetry()
	{
		return CommonData.Instance.pushedRetryButton;
	}

}
