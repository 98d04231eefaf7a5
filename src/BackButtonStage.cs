using UnityEngine;
using UnityEngine.UI;

public class BackButtonStage : MonoBehaviour {

	public GameObject clearObj;
	public GameObject gameOverObj;
	public GameObject pauseButtonObj;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The back key checks the clear and game-over screens first, both leading to Menu.
		if(Input.GetKeyUp (KeyCode.Escape))
		{
			//クリア
			if(clearObj.activeSelf)
			{	
				//メニュー遷移
				Application.LoadLevel("Menu");
				return;
			}

			//ゲームオーバー
			if(gameOverObj.activeSelf)
			{	
				//ステージ選択遷移
				Application.LoadLevel("Menu");
				return;
			}
			//通常
			Button buttonScript = pauseButtonObj.GetComponent("Button") as Button ;
			// Reuses the pause button's click so back acts like tapping pause.
			buttonScript.onClick.Invoke();
		}
	}
}
