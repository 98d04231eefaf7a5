/*
 * Drives one stage button on the select screen. The stage field holds a scene name whose second
 * underscore-separated part is the stage number. Every frame, that number and the clear flags in
 * CommonData decide the button's sprite, whether it can be pressed, its alpha and, through
 * isSelect, its scale. Stagestart records the choice in CommonData and loads the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Stageselect : MonoBehaviour {
	/** stage名を保持 */
	public string stage;
	public string[] stageNames;

	public bool isClear;	//ポーズ中のセレクトを管理
	
	public bool isSelect;//セレクト画面遷移時にactiveを管理
	
	public float buttonScale = 1.2f;
	
	/** Use this for initialization */
	void Start () {

	}
	
	/** Update is called once per frame */
	void Update () {
		stageNames = stage.Split ('_');
		setButton (stageNames [1]);
	}
	
	void OnEnable () {
	}
	
	/// <summary>
	/// Stage 1, a stage already cleared, or a stage whose previous stage is cleared gets
	/// setButton1; any other stage gets setButton2. For example, stage 4 with stageClear[4] not "1"
	/// and stageClear[3] "1" is unlocked.
	/// </summary>
	private void setButton(string stageNumber){
		
		if (stageNumber == "1") {
			setButton1 ();
		} else if (CommonData.Instance.stageClear[int.Parse(stageNumber)] == "1") {
			setButton1 ();
		} else {
			string prevStageClear = CommonData.Instance.stageClear[int.Parse(stageNumber) - 1];
			if (prevStageClear == "1") {
				setButton1 ();
			} else {
				setButton2 ();
			}
		}
		
		if (isSelect){
			transform.localScale = new Vector3 (buttonScale,buttonScale,buttonScale);
		} else {
			transform.localScale = new Vector3 (1,1,1);
		}
	}
	
	//ステージクリアするには通常時　Default
	private void setButton1(){
		//ボタンを押せる状態
		if (isSelect){
			Image img = (Image)this.transform.GetComponent("Image");
			Sprite sprite = Resources.Load<Sprite>("UI/menu/red_diamond02");
			img.sprite = sprite;
			Button buttonmod = (Button)this.transform.GetComponent("Button");
			buttonmod.enabled = true;
			setAlpha (1.0f);
		} else {
			// With isSelect off, an unlocked stage still shows the red sprite but cannot be
			// pressed and is dimmed to 0.5.
			Image img = (Image)this.transform.GetComponent("Image");
			Sprite sprite = Resources.Load<Sprite>("UI/menu/red_diamond01");
			img.sprite = sprite;
			Button buttonmod = (Button)this.transform.GetComponent("Button");
			//ボタンを押せない状態
			buttonmod.enabled = false;
			setAlpha (0.5f);
		}
		setTextOutlineColor (true);
	}
	
	//ステージクリアするには条件があってクリアできない　Difficulut
	private void setButton2(){
		Image img = (Image)this.transform.GetComponent("Image");
		Sprite sprite = Resources.Load<Sprite>("UI/menu/gray_diamond");
		img.sprite = sprite;
		Button buttonmod = (Button)this.transform.GetComponent("Button");
		//ボタンを押せない状態
		buttonmod.enabled = false;
		setAlpha (0.5f);
		setTextOutlineColor (false);
	}
	
	private void setAlpha(float value){
		CanvasGroup canvasGroup = (CanvasGroup)this.transform.GetComponent("CanvasGroup");
		canvasGroup.alpha = value;
	}
	
	private void setTextOutlineColor(bool on){
		Outline outline = this.transform.GetComponentInChildren<Outline>();
		outline.enabled = on;
	}
	
	/// <summary>
	/// Stores the scene name and its number in CommonData before LoadLevel, so the next scene can
	/// read them.
	/// </summary>
	public void Stagestart () {
		//その他のスクリプトから参照できるようにしておく
		CommonData.Instance.selectStage = stage;
		string[] splitStage = stage.Split ('_');
		CommonData.Instance.selectStageNumber = splitStage [1];
		FlurryManager.logEvent (stage);
		Application.LoadLevel (stage);
		
	}
}
