using UnityEngine;

/// <summary>
/// The star power-up: picked up by the player, it is on for the hat level's time, and cars, blasts and
/// fireballs do no harm meanwhile.
/// </summary>
public class starswitch : MonoBehaviour {

	public static bool starflag = false;

	void Awake () {
		starflag = false;
	}

	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.CompareTag("Player")){
			starflag = true;
			GameObject.Find ("Main Camera").SendMessage ("Staron");
			// Invoke still runs after this pickup is hidden.
			Invoke ("StarOff", CommonData.Instance.getHatTime ());
			gameObject.SetActive (false);
		}
	}

	void StarOff(){
		starflag = false;
		GameObject.Find ("Main Camera").SendMessage ("Staroff");
	}
}
