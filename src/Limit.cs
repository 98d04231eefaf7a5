using UnityEngine;

/// <summary>
/// The stage's time limit: it counts down while the stage is played; clocks add to it, and at 0 the
/// run ends as a death does.
/// </summary>
public class Limit : MonoBehaviour {

	public float limitTime = 60;

	// Update is called once per frame
	void Update () {
		// Stops once the stage is cleared or the life is lost.
		if(clearjudge.Clearflag != 0 || Life.Lifepoint <= 0){
			return;
		}
		limitTime -= Time.deltaTime;
		if(limitTime <= 0){
			limitTime = 0;
			//時間切れ Lifeがゲームオーバーを出す
			Life.Lifepoint = 0;
		}
	}

	public void addTime(float time){
		limitTime += time;
	}
}
