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
			// Counts per frame, not per second, so the delay depends on frame rate: at 60 fps, 1.5
			// takes about 2.5 seconds.
			fadeTime += 0.01f;
			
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
