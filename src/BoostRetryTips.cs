using UnityEngine;

public class BoostRetryTips : MonoBehaviour {

	public GameObject tips1;
	public GameObject tips2;

	// Use this for initialization
	void Start () {
		// Swaps the first tip for the second after two seconds of scaled time, so a zero time
		// scale holds it back.
		Invoke("changeTips", 2);
	}
	
	// Update is called once per frame
	void Update () {
	

	
	}

	void changeTips()
	{
		tips1.SetActive(false);
		tips2.SetActive(true);
	}

}
