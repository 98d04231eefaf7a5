using UnityEngine;

/// <summary>
/// The magnet power-up: picked up by the player, it is on for the magnet level's time, and diamonds and
/// clocks home in from farther away meanwhile.
/// </summary>
public class magnetswitch : MonoBehaviour {

	public static bool magnetflag = false;
	public static float defaulthominglength = 1.5f;	//通常の吸い寄せ距離
	public static float maghominglength = 5f;	//磁石中の吸い寄せ距離
	public static float homingspeed = 10f;	//吸い寄せる速さ

	void Awake () {
		magnetflag = false;
	}

	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.CompareTag("Player")){
			magnetflag = true;
			GameObject.Find ("Main Camera").SendMessage ("Magneton");
			// Invoke still runs after this pickup is hidden.
			Invoke ("MagnetOff", CommonData.Instance.getMagnetTime ());
			gameObject.SetActive (false);
		}
	}

	void MagnetOff(){
		magnetflag = false;
		GameObject.Find ("Main Camera").SendMessage ("Magnetoff");
	}
}
