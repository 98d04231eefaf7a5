/*
 * Shows this star image once Score.Scorepoint reaches the stage's total diamond count. OnEnable
 * reads that total from CommonData, using the second underscore-separated part of the loaded scene
 * name.
 */
using UnityEngine;
using UnityEngine.UI;

public class Star3 : MonoBehaviour {

	public string totalDiamond;
	public string gotDiamond;
	public string[] stageNames;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Score.Scorepoint >= int.Parse (totalDiamond)) { 
			Image img = (Image)this.transform.GetComponent ("Image");
			img.enabled = true;
				}
	}
	void OnEnable(){
		stageNames = Application.loadedLevelName.Split ('_');
		totalDiamond = CommonData.Instance.stageDiamondTotal [int.Parse (stageNames[1])];
		gotDiamond = CommonData.Instance.stageDiamondGot[int.Parse (stageNames [1])];
	}
}
