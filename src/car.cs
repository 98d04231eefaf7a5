using UnityEngine;

public class car : MonoBehaviour {

	public float x;
	public float y;
	public float speed;	//加算するスピードのステータス
	public float killtime;
	public GameObject killsound;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Cars hold still until the camera scroll has finished.
		if (!isScrollDone ()) {
			rigidbody2D.velocity = new Vector3(0, 0, 0);
			return;
		}
		rigidbody2D.velocity = new Vector3(-1 * speed, 0, 0);
		//Destroy when it reached to certain horizontal distance.
		if(transform.position.x <= -10.0f){
			Destroy(this.gameObject);
		}
	}

	/// <summary>
	/// Each time the car leaves view it is destroyed after killtime, even if it comes back into
	/// view.
	/// </summary>
	void OnBecameInvisible(){
		//指定した時間で自分を消す
		Destroy(this.gameObject, killtime);
	}

	/// <summary>
	/// Hits have no effect while the star is active.
	/// </summary>
	void OnCollisionEnter2D(Collision2D col){
		//if star flag off and this tag is player
		if(!starswitch.starflag && col.gameObject.CompareTag("Player")){
			//if lifepoint > 0, set this deadcar sound active
			if(Life.Lifepoint > 0){
				killsound.SetActive(true);
			}
			//Decrease Lifepoint by one
			Life.Lifepoint--;
			// No death message after a clear, or once lives go below zero.
			if(clearjudge.Clearflag == 0 && Life.Lifepoint >= 0){
				GameObject UI = GameObject.Find ("Life");
				UI.SendMessage("DeadByCarOn");
			}
		}
	}

	private bool isScrollDone() {
		// Needs a "CameraScroll" child on the main camera; if the child is missing, .gameObject
		// throws before the null check.
		GameObject cameraScroll = Camera.main.transform.FindChild("CameraScroll").gameObject;
		if (cameraScroll != null) {
			CameraScroll cameraScrollScript = (CameraScroll) cameraScroll.GetComponent("CameraScroll");
			if (cameraScrollScript != null && cameraScrollScript.scrollDoneFlag) {
				return true;
			}
		}
		return false;
	}
}
