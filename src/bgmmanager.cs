/*
 * Switches music by activating audio GameObjects. Start enables normal music, and Muon, Staron,
 * Staroff and Result select silence, star, normal or fanfare among the four music objects. magnet
 * is toggled on its own by Magneton and Magnetoff and is also turned off by Result. The non-public
 * methods can be called through SendMessage.
 */
using UnityEngine;

public class bgmmanager : MonoBehaviour {
	public GameObject musicnormal;
	public GameObject musicstar;
	public GameObject gameover;
	public GameObject fanfare;	
	public GameObject magnet;

	// Use this for initialization
	void Start () {
		musicnormal.SetActive(true);
		musicstar.SetActive(false);
		gameover.SetActive(false);
		fanfare.SetActive(false);
		magnet.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void Muon(){
		musicnormal.SetActive(false);
		musicstar.SetActive(false);
		gameover.SetActive(false);
		fanfare.SetActive(false);
	}

	void Staron(){
		musicnormal.SetActive(false);
		musicstar.SetActive(true);
		gameover.SetActive(false);
		fanfare.SetActive(false);
	}

	void Staroff(){
		musicnormal.SetActive(true);
		musicstar.SetActive(false);
		gameover.SetActive(false);
		fanfare.SetActive(false);
	}
	
	public void Result(){
		musicnormal.SetActive(false);
		musicstar.SetActive(false);
		gameover.SetActive(false);
		fanfare.SetActive(true);
		magnet.SetActive (false);
	}
	
	void Magneton(){
		magnet.SetActive (true);
	}
	
	void Magnetoff(){
		magnet.SetActive (false);
	}
}
