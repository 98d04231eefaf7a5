using UnityEngine;
using UnityEngine.UI;

public class Star2 : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
		// Looked up by name every frame; an object named "Limit" with a Limit component must
		// exist.
		GameObject limitObj = GameObject.Find ("Limit");
		Limit limitScript = limitObj.GetComponent<Limit> ();
		// The image turns on once limitTime reaches the stage's mission time and is never turned off here.
		string[] stageNames = Application.loadedLevelName.Split ('_');
		if (limitScript.limitTime >= CommonData.Instance.stageMissionTime[int.Parse (stageNames[1])]) {
			Image img = (Image)this.transform.GetComponent("Image");
			img.enabled = true;
		}
	}
}
