using UnityEngine;

public class Fireball : MonoBehaviour {

	public float x;
	public float y;
	public float speed;

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
		//回転を0にすることで正しい向きに表示される
		this.transform.rotation = Quaternion.Euler (0, 0, 0);

		this.transform.Translate (x*speed*Time.deltaTime, 0, 0);
	}

	void OnTriggerEnter2D(Collider2D col) {
		// While the star power-up is on, fireballs pass through the player without costing a life.
		if (!starswitch.starflag)
		if (col.gameObject.CompareTag("Player")) 
		{
			Debug.Log ("Lightball");
			Life.Lifepoint--;
		} 
	}
}
