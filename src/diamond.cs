using UnityEngine;

[RequireComponent(typeof (Renderer)), ExecuteInEditMode]
public class diamond : MonoBehaviour {
	
	public GameObject particle;
	public int pluspoint;
	
	public TrailRenderer trail;
	private float Distance;

	
	public string trailLayerName;
	public int trailsortingOrder;
	
	public GameObject player;

	// Use this for initialization
	void Start () {
		trail = GetComponent<TrailRenderer> ();
		trail.sortingLayerName = trailLayerName;
		trail.sortingOrder = trailsortingOrder;
		player = GameObject.Find ("Player");
	}
	
	// Update is called once per frame
	void Update () {
		// Diamonds stop homing once no life is left.
		if (Life.Lifepoint <= 0) {
			return;
		}


		// The magnet widens the homing range; the speed is the same either way.
		if(magnetswitch.magnetflag){
			Distance = Vector2.Distance(transform.position, player.transform.position);
			if(Distance <= magnetswitch.maghominglength){
				float step = Time.deltaTime * magnetswitch.homingspeed;
				transform.position = Vector2.MoveTowards(transform.position, player.transform.position, step);
			}
		}else{
			Distance = Vector2.Distance(transform.position, player.transform.position);
			if(Distance <= magnetswitch.defaulthominglength){
				float step = Time.deltaTime * magnetswitch.homingspeed;
				transform.position = Vector2.MoveTowards(transform.position, player.transform.position, step);
			}
		}
	}

	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.CompareTag("Player")){
			//If Lifepoint > 0 and Player hasn't been dead yet, ADD score point to current one.
			if (Life.Lifepoint > 0 && clearjudge.Clearflag == 0) {
				Score.Scorepoint += pluspoint;
			}
			//nomore dia
			if (Life.Lifepoint <= 0) {
				return;
			}
			//ACTION!!
			particle.SetActive(true);
			//Particle:particle will destory on its own. If I set particle as a child of this gameObject, 
			//when this disabled, the gameobject will disapper but particle will remain. 
			//Thus, I set no parent to particle.
			particle.transform.parent = null;
			//and this disabled.
			gameObject.SetActive(false);
		}
	}
}
