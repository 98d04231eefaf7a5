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
		// The image turns on once limitTime reaches 15 and is never turned off here.
		if (limitScript.limitTime >= 15) {
			Image img = (Image)this.transform.GetComponent("Image");
			img.enabled = true;
		}
	}
}
