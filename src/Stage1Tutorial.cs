using UnityEngine;

public class Stage1Tutorial : MonoBehaviour {

	/// <summary>
	/// Kept inactive until the fade delay runs out; then it is switched on.
	/// </summary>
	public GameObject tutorial;	//チュートリアルを察知する空オブジェクト
	public float fadeTime;		//タイム計測
	public bool fadeInFlag;		//ON/OFF
	public float fadeinTime = 1.5f;	//フェードインタイムのデフォ値は1.5秒

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (fadeInFlag) {
			// Counts real seconds, since time is stopped on the result screen.
			fadeTime += Time.unscaledDeltaTime;
			
			if(fadeTime > fadeinTime){
				tutorial.SetActive (true);
				fadeInFlag = false;
			}

		}
	
	}

	public void showStage1Tutorial(){
		// Scene names are expected as "prefix_number"; a name without '_' throws here.
		string[] stageNames = Application.loadedLevelName.Split ('_');
		// Only stage 1 starts the tutorial delay.
		if (stageNames [1] == "1") {
			fadeInFlag = true;
		}
	}

}
