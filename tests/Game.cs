using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game's scenes on the engine stand-in for the tests, as the example does.
public static class Game
{
	public const float Dt = 1f / 60f;

	public static void Load(string scene)
	{
		Host.Reset();
		ADCAdManager.videoReady = true;
		ADCAdManager.videoWatched = true;
		Scenes.Register();
		Application.LoadLevel(scene);
		Host.Frame(Dt);
		Host.Frame(Dt);
	}

	public static void Play(float seconds)
	{
		// The running float sum decides the frame count, so Play(0.35f) runs 21 or 22 frames
		// depending on rounding.
		for (float t = 0; t < seconds; t += Dt)
		{
			Host.Frame(Dt);
		}
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }

	public static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	public static void Touch(GameObject target, string by = "Player") { target.SendMessage("OnTriggerEnter2D", Find(by).GetComponent<Collider2D>()); }

	public static void Key() { Input.SetKeyUp(KeyCode.Escape); Host.Frame(Dt); Host.Frame(Dt); }
}
