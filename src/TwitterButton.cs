/*
 * Button handlers that post share messages. doAction opens a tweet page in the browser with an
 * escaped fixed text, and the OnPushShare methods pass text to SocialConnector.Share. The clear
 * and perfect variants insert the stage number from the loaded scene name, while the death
 * variants use fixed messages. Most handlers pick Japanese or English text by
 * Application.systemLanguage and log before sharing. Share is a coroutine that captures a
 * screenshot and shares its file path.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// This GameObject set button action
/// </summary>

public class TwitterButton : MonoBehaviour {
	
	void Start () {

	}
	
	void Update () {
	}
	
	public void doAction(){
		Application.OpenURL ("http://twitter.com/intent/tweet?text="+WWW.EscapeURL("wirecatてすと  #wirecat"));
	}

	public void OnPushShare()
	{
		string str = "わいにゃ";
		string url = "http://gree.jp/";
		
		// Shares a fixed text and link with no image path, unlike the Share coroutine.
		SocialConnector.Share(str, url, null);
	}

	public void OnPushShareClear()
	{
		// Any system language other than Japanese falls back to the English text.
		if (Application.systemLanguage == SystemLanguage.Japanese)
		{
			// The stage number is the second underscore-separated part of the scene name: a scene
			// named Stage_3 gives "3", and a name without an underscore throws
			// IndexOutOfRangeException.
			string[] stageNames = Application.loadedLevelName.Split ('_');
			Debug.Log("【#ワイニャーキャット】ステージ" + stageNames[1] + "を クリア したニャ★簡単操作でワイニャーアクション♪猫怪盗が夜の街を翔ける◆華麗に宝石をGETしよう!!");
		// The logged string leaves out the store links, so the debug output differs from the
		// shared text.
		SocialConnector.Share ("【#ワイニャーキャット】ステージ" + stageNames[1] + "を クリア したニャ★簡単操作でワイニャーアクション♪猫怪盗が夜の街を翔ける◆華麗に宝石をGETしよう!! iPhone: app.example/ios-ja Android: app.example/android-ja");
		}
		else
		{
			string[] stageNames = Application.loadedLevelName.Split ('_');
			Debug.Log("Cleared stage " + stageNames[1] + " in #Wirecat. Simple wire action to swing through a city."); 
		SocialConnector.Share ("Cleared stage " + stageNames[1] + " in #Wirecat. Simple wire action to swing through a city. iPhone: app.example/ios-en Android: app.example/android-en");
		}
	}
	
	public void OnPushSharePerfect()
	{
		// Same language switch and stage-number lookup as OnPushShareClear, with the perfect-clear
		// wording.
		if (Application.systemLanguage == SystemLanguage.Japanese)
		{
			string[] stageNames = Application.loadedLevelName.Split ('_');
			Debug.Log("【#ワイニャーキャット】ステージ" + stageNames[1] + "で パーフェクトクリア したニャ★猫怪盗が夜の街にキラめく宝石をGET♪あなたも素敵なワイニャーアクションしよう！");
		SocialConnector.Share ("【#ワイニャーキャット】ステージ" + stageNames[1] + "で パーフェクトクリア したニャ★猫怪盗が夜の街にキラめく宝石をGET♪あなたも素敵なワイニャーアクションしよう！ iPhone: app.example/ios-ja Android: app.example/android-ja");
		}
		else
		{
			string[] stageNames = Application.loadedLevelName.Split ('_');
			Debug.Log("Splendid thievery! Got a perfect score in #Wirecat stage " + stageNames[1] + ".");
		SocialConnector.Share ("Splendid thievery! Got a perfect score in #Wirecat stage " + stageNames[1] + ". iPhone: app.example/ios-en Android: app.example/android-en");
		}
	}
	
	/// <summary>
	/// The death variants need no stage number and share fixed strings; their Japanese branch logs
	/// a short tag instead of the message.
	/// </summary>
	public void OnPushShareByDog()
	{
		if (Application.systemLanguage == SystemLanguage.Japanese)
		{
			Debug.Log("DeadDogTweet");
			SocialConnector.Share ("犬のオマワリのヤロウ……ニャ■あなたも『#ワイニャーキャット』で猫怪盗をワイニャーアクション♪国家権力の犬が跋扈する夜の街で宝石を集めよう★ iPhone: app.example/ios-ja Android: app.example/android-ja");
		}
		else
		{
			Debug.Log("Caught red pawed by a Dog Cop? #Wirecat. Simple wire action."); 
			SocialConnector.Share ("Caught red pawed by a Dog Cop? #Wirecat. Simple wire action. iPhone: app.example/ios-en Android: app.example/android-en"); 
		}
	}
	
	public void OnPushShareByPoison()
	{
		if (Application.systemLanguage == SystemLanguage.Japanese)
		{
			Debug.Log("DeadPoisonTweet");
			SocialConnector.Share ("毒ガスにやられたニャ……この街おかしいニャ■あなたも『#ワイニャーキャット』で猫怪盗をワイニャーアクション♪毒ガスがあふれ出る夜の街で宝石を集めよう★ iPhone: app.example/ios-ja Android: app.example/android-ja");
		}
		else
		{
			Debug.Log("Meow, can't breathe…! Foiled by poison #Wirecat. Simple wire action."); 
			SocialConnector.Share ("Meow, can't breathe…! Foiled by poison #Wirecat. Simple wire action. iPhone: app.example/ios-en Android: app.example/android-en"); 
		}
	}
	
	public void OnPushShareByCar()
	{
		if (Application.systemLanguage == SystemLanguage.Japanese)
		{
			Debug.Log("DeadCarTweet");
			SocialConnector.Share ("クルマにめっちゃ轢かれたニャ……■あなたも『#ワイニャーキャット』で猫怪盗をワイニャーアクション♪クルマの疾走する夜の街で宝石を集めよう★ iPhone: app.example/ios-ja Android: app.example/android-ja");
		}
		else
		{
			Debug.Log("Drats, got hit by a car! #Wirecat. Simple wire action.");
			SocialConnector.Share ("Drats, got hit by a car! #Wirecat. Simple wire action. iPhone: app.example/ios-en Android: app.example/android-en");
		}
	}
	
	public void OnPushShareByPlasma()
	{
		if (Application.systemLanguage == SystemLanguage.Japanese)
		{
			Debug.Log("DeadPlasmaTweet");
			SocialConnector.Share ("コウモリのヤツにやられたニャ……■あなたも『#ワイニャーキャット』で猫怪盗をワイニャーアクション♪コウモリが飛び回る夜の街で宝石を集めよう★ iPhone: app.example/ios-ja Android: app.example/android-ja");
		}
		else
		{
			Debug.Log("Foiled by a bat! #Wirecat. Simple wire action.");
			SocialConnector.Share ("Foiled by a bat! #Wirecat. Simple wire action. iPhone: app.example/ios-en Android: app.example/android-en");
		}
	}
	
	public void OnPushShareByExplosion()
	{
		if (Application.systemLanguage == SystemLanguage.Japanese)
		{
			Debug.Log("DeadExplosionTweet");
			SocialConnector.Share ("なにあの爆発……ニャ■あなたも『#ワイニャーキャット』で猫怪盗をワイニャーアクション♪何者かに爆撃される夜の街で宝石を集めよう★ iPhone: app.example/ios-ja Android: app.example/android-ja");
		}
		else
		{
			Debug.Log("Oh no, it's a trap! #Wirecat. Simple wire action.");
			SocialConnector.Share ("Oh no, it's a trap! #Wirecat. Simple wire action. iPhone: app.example/ios-en Android: app.example/android-en");
		}
	}
	
	public void OnPushShareByTimeup()
	{
		if (Application.systemLanguage == SystemLanguage.Japanese)
		{
			Debug.Log("DeadTimeupTweet");
			SocialConnector.Share ("朝が来たニャ……■あなたも『#ワイニャーキャット』で猫怪盗をワイニャーアクション♪朝が来るとゲームオーバー!!夜の街で宝石を集めよう★ iPhone: app.example/ios-ja Android: app.example/android-ja");
		}
		else
		{
			Debug.Log("The sun arrived before my success! #Wirecat. Simple wire action.");
			SocialConnector.Share ("The sun arrived before my success! #Wirecat. Simple wire action. iPhone: app.example/ios-en Android: app.example/android-en");
		}
	}

	/// <summary>
	/// CaptureScreenshot does not write the file at once, so the coroutine waits for the end of the
	/// frame before sharing the path. Like any IEnumerator method, it has to be run with
	/// StartCoroutine; calling it directly does nothing.
	/// </summary>
	IEnumerator Share()
	{	
		// screenShotをpersistentDataPathに保存する
		Application.CaptureScreenshot("screenShot.png");
		// 次のフレームを待つ
		yield return new WaitForEndOfFrame();
		
		string str = "わいにゃ";
		string url = "http://gree.jp/";
		// screenShotのパスを取得
		string texture_url = Application.persistentDataPath + "/screenShot.png";
		
		SocialConnector.Share(str, url, texture_url);
	}
}
