/*
 * Keeps the attached animation moving while the game is paused, setting its clip time from real
 * time elapsed since the pause began.
 */
using UnityEngine;

public class AlwaysAnimation : MonoBehaviour {

	public float stoptime;
	public bool stopflg = false;
	public float animtime = 0;

	void Start (){
		stopflg = false;
	}

	void Update () {

		if(Time.timeScale == 0){
	
			if (!stopflg){
				stoptime = Time.realtimeSinceStartup;
				stopflg = true;
			}
			
			animtime = Time.realtimeSinceStartup - stoptime;
			animation[animation.clip.name].time = animtime;
		}else{
			stopflg = false;
		}
	}
}
