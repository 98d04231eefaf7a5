using UnityEngine;

public class DiamondCount : MonoBehaviour {
	
	public int DiamondTotal;
	public string Chui = "必ず一度リセットしてから使用してください";
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Private, so outside code reaches it through SendMessage("DiaCount", n).
	/// </summary>
	void DiaCount(int diapoint) {
		
		DiamondTotal += diapoint;
	}
}
