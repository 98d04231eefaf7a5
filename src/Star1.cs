using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Has no behavior; the first star is granted in clearjudge on every clear.
/// </summary>
public class Star1 : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}


}
