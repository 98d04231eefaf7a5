/*
 * On Android, Escape quits from the start screen; otherwise it hides an open Google Play panel,
 * clears the started flag and shows the start screen with the fade panel transparent.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackButtonTop : MonoBehaviour {

	public GameObject startObj;
	public GameObject matome;
	public GameObject fadepanelObj;
	
	// Update is called once per frame
	void Update () {
		if(Application.platform == RuntimePlatform.Android)
		{
			if(Input.GetKeyUp (KeyCode.Escape))
			{
				if(startObj.activeSelf)
				{
					Application.Quit();
				}
				
				// Checked after the quit call, so this branch runs only when the start object was
				// already inactive.
				if(!startObj.activeSelf)
				{
					//グーグルパネル未使用のチェック
					GameObject gplayObj = GameObject.Find ("GooglePlayServicePanel");
					if(gplayObj != null){
						if(gplayObj.activeSelf){
							gplayObj.SetActive(false);
						}
					}

					CommonData.Instance.startedflag = false;
					matome.SetActive(true);
					startObj.SetActive(true);

					CanvasGroup fadepanel = fadepanelObj.GetComponent("CanvasGroup") as CanvasGroup;
					fadepanel.alpha = 0;
				}
			}
		}
	}
}
