using UnityEngine;

/// <summary>
/// The diamond points of the current run: diamonds add to it, clearjudge and Star3 read it.
/// </summary>
public class Score : MonoBehaviour {

	public static int Scorepoint;

	// Awake runs before every Start and Update, so each stage starts from 0.
	void Awake () {
		Scorepoint = 0;
	}
}
