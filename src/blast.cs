using UnityEngine;

public class blast : MonoBehaviour {

	public float coefficient;	// 飛ばす速度の定数
	public float speed;	//加算するスピードのステータス
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// The player is pushed away from the blast in both branches; damage is taken only without the
	/// star.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col){
		//This players tag compare
		if(col.gameObject.CompareTag("Player")){
			//star flag ON
			if(starswitch.starflag){
				Debug.Log ("Blaststar");
				// Normalized before scaling, so the force does not depend on distance: coefficient
				// × speed.
				Vector3 dir = (col.transform.position - transform.position).normalized * speed; 
				col.rigidbody2D.AddForce(coefficient * dir);
			}//star flag OFF
			else{
				Debug.Log ("BlastandExplosion");
				Vector3 dir = (col.transform.position - transform.position).normalized * speed; 
				col.rigidbody2D.AddForce(coefficient * dir);
				//ライフポイントを１マイナス	
				Life.Lifepoint--;
				//this disable
				gameObject.SetActive(false);
				//clearflag
				if(clearjudge.Clearflag == 0 && Life.Lifepoint >= 0){
					GameObject UI = GameObject.Find ("Life");
					UI.SendMessage("DeadByExplosionOn");
				}
			}
		}
	}
}
