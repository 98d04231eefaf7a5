using UnityEngine;

public class diamondparent : MonoBehaviour {
	
	//Diamond types
	public GameObject diamond1;
	public GameObject diamond2;
	
	public GameObject diamond3;
	
	
	public float rarerategrowth;
	
	public float rainbowrate;	//虹
	public float highrate;	//紅
	
	// Use this for initialization
	
	void Start () {
		// One random draw decides the type: rainbow is checked first, then high, then ordinary.
		float rand = Random.value;
		
		// A larger rarerategrowth shrinks the scaled draw. With growth 1 and rainbowrate 0.1, rand
		// ÷ 2 ≤ 0.1 gives a 20% chance.
		if(rand/(rarerategrowth+1) <= rainbowrate){
			diamond1.SetActive(false);
			diamond3.SetActive(true);
		}
		else if(rand/(rarerategrowth+1) <= highrate){
			diamond1.SetActive(false);
			diamond2.SetActive(true);
		}
		else{
			diamond1.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
