/*
 * A clock pickup that drifts toward the player when in range, using the wider magnet range while
 * the magnet is on. On player contact it adds the power-up clock time to the limit, leaves its
 * particle behind and hides itself.
 */
using UnityEngine;

public class Clock : MonoBehaviour {
	
	public GameObject particle;
	
	//使用する変数
	private float Distance; //プレイヤーとコインの距離

	//取得したいオブジェ　プレイヤー
	public GameObject player;
	
	// Use this for initialization
	void Start ()
	{
		player = GameObject.Find("Player");
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Nothing happens once no life is left.
		if(Life.Lifepoint <= 0)
		{
			return;
		}
		
		
		if(magnetswitch.magnetflag)
		{
			//Distanceに距離を格納
			Distance = Vector2.Distance(this.transform.position, player.transform.position);
			if (Distance <= magnetswitch.maghominglength)
			{
				// Scaling by deltaTime makes homingspeed a distance per second, and MoveTowards
				// never overshoots the player.
				float homingMag = Time.deltaTime * magnetswitch.homingspeed;
				this.transform.position = Vector2.MoveTowards(this.transform.position, player.transform.position,homingMag);
			}
			
		}
		
		else
		{
			//Distanceに距離を格納
			Distance = Vector2.Distance(this.transform.position, player.transform.position);
			if (Distance <= magnetswitch.defaulthominglength)
			{	
				float homing = Time.deltaTime * magnetswitch.homingspeed;
				this.transform.position = Vector2.MoveTowards(this.transform.position, player.transform.position,homing);
			}
		}
	}
	
	void OnTriggerEnter2D(Collider2D col)
	{
		if(Life.Lifepoint <= 0)
		{
			return;
		}

		
		if(col.gameObject.CompareTag("Player"))
		{
			Debug.Log("Get Clock!");
			
			GameObject limitObj = GameObject.Find("Limit");
			Limit scLimit = limitObj.GetComponent("Limit") as Limit;
			scLimit.addTime(CommonData.Instance.getClockTime());
	
			particle.SetActive (true);
			// Unparenting keeps the particle active after this object is deactivated on the next
			// line.
			particle.transform.parent = null;
			gameObject.SetActive (false);
		}
	}
}
