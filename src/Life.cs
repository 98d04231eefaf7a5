using UnityEngine;

/// <summary>
/// The player's life on a stage: a run has one life. When it runs out the game over shows once, with
/// the cause's share button, and the death is counted in the save data.
/// </summary>
public class Life : MonoBehaviour {

	public static int Lifepoint;

	public GameObject gameOverUI;
	public GameObject carshare;
	public GameObject explosionshare;

	bool gameOverShown = false;

	// Awake runs before every Start and Update, so the stage starts with its life.
	void Awake () {
		Lifepoint = 1;
	}
	
	// Update is called once per frame
	void Update () {
		// Car, blast and fireball take the life, and Limit takes it when the time is up.
		if(Lifepoint <= 0 && !gameOverShown && clearjudge.Clearflag == 0){
			gameOverShown = true;
			gameOverUI.SetActive(true);
			CommonData.Instance.countUpDead();
		}
	}

	//車にひかれた
	void DeadByCarOn(){
		carshare.SetActive(true);
	}

	//爆発に巻き込まれた
	void DeadByExplosionOn(){
		explosionshare.SetActive(true);
	}
}
