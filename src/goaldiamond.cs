using UnityEngine;

/// <summary>
/// The goal ("goaldiamond 1"): the player's touch clears the stage through clearjudge.
/// </summary>
public class goaldiamond : MonoBehaviour {

	public GameObject clearjudgeObj;

	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.CompareTag("Player") && Life.Lifepoint > 0 && clearjudge.Clearflag == 0){
			clearjudgeObj.SendMessage("Stageclear");
		}
	}
}
