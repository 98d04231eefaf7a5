// The start: does the host's part on the engine stand-in (the scenes, the touch screen, the physics
// contacts) and plays one session, frame by frame; the game's scripts do all the work. Lines from the
// example itself start with "==".
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives one menu-to-stages session by calling the game's scripts and Host.Frame, and writes what
/// the scripts leave behind.
/// </summary>
public static class Program
{
	/// <summary>
	/// One frame lasts 1/60 s of game time, so Play(1f) runs about 60 frames.
	/// </summary>
	const float FrameTime = 1f / 60f;

	/// <summary>
	/// Plays whole frames until their summed time reaches the given seconds; the scripts' timers,
	/// Invoke calls and tweens move only through these frames.
	/// </summary>
	static void Play(float seconds)
	{
		for (float t = 0; t < seconds; t += FrameTime)
		{
			Host.Frame(FrameTime);
		}
	}

	static void Say(string line) { Console.WriteLine("== " + line); }

	/// <summary>
	/// The engine moves bodies but finds no contacts, so a touch is sent as the trigger message
	/// with the player's collider; this needs a stage scene, where "Player" exists.
	/// </summary>
	static void Touch(GameObject target) { target.SendMessage("OnTriggerEnter2D", GameObject.Find("Player").GetComponent<Collider2D>()); }

	/// <summary>
	/// GameObject.Find finds only active objects, so an object that a script hid reads as hidden.
	/// </summary>
	static string Shown(string name) { return GameObject.Find(name) != null ? "shown" : "hidden"; }

	public static void Main()
	{
		// A fixed seed makes the random picks, such as which diamond kind each slot shows, the
		// same on every run.
		UnityEngine.Random.seed = 4;
		Scenes.Register();
		Application.LoadLevel("Menu");
		// Host.Frame performs a requested scene load at the end of the frame, so this frame builds
		// and wakes the menu before it is read.
		Host.Frame(FrameTime);
		Say("scene " + Application.loadedLevelName + ", currency " + CommonData.Instance.currency);

		// The press stands for a tap on the title; Host.Frame clears input at the end of each
		// frame, so it is seen for one frame only.
		Input.SetMouseButtonDown(0);
		Play(0.5f);
		Say("title tapped: started " + CommonData.Instance.startedflag + ", title overlay " + Shown("matome"));

		PlayStage(1);
		PlayStage(2);

		// The shop button asks for the Growth scene: the first frame loads it, the second runs its
		// Start methods, and only then are the shop's texts read.
		GameObject.Find("GrowthButton").GetComponent<Button>().onClick.Invoke();
		Host.Frame(FrameTime);
		Host.Frame(FrameTime);
		Say("scene " + Application.loadedLevelName + ": " + Shop());
		GameObject.Find("Magnet").GetComponent<Button>().onClick.Invoke();
		Host.Frame(FrameTime);
		Say("magnet bought: " + Shop() + ", saved powers " + PlayerPrefs.GetString("powerStatus", "") + ", currency saved " + PlayerPrefs.GetString("currency", ""));
		Say("pop-up alpha " + GameObject.Find("GrowthPop").GetComponent<CanvasGroup>().alpha.ToString("F2") + ", touch block " + Shown("UnTouchPanel"));
		Play(3f);
		Say("pop-up alpha " + GameObject.Find("GrowthPop").GetComponent<CanvasGroup>().alpha.ToString("F2") + ", touch block " + Shown("UnTouchPanel"));
	}

	static string Shop()
	{
		Func<string, string> text = name => GameObject.Find(name).GetComponent<Text>().text;
		// Counts the shown markers "Magnet level 1" to "Magnet level 7"; the label "Magnet level"
		// has another name and is not counted.
		int markers = Enumerable.Range(1, 7).Count(i => GameObject.Find("Magnet level " + i) != null);
		return "currency " + text("Amount") + ", magnet level " + text("Magnet level") + " (" + markers + " markers), next price " + text("Magnet price")
			+ ", button " + (GameObject.Find("Magnet").GetComponent<Button>().interactable ? "on" : "off");
	}

	static void PlayStage(int number)
	{
		string stage = "Stage_" + number;
		GameObject button = GameObject.Find(stage);
		// Selection is set directly, and the next frame lets Stageselect react before the buttons
		// are read.
		button.GetComponent<Stageselect>().isSelect = true;
		Host.Frame(FrameTime);
		// The selected button and the next two are reported, so stages up to number + 2 must exist
		// in the menu; Find returns null otherwise and this throws.
		foreach (string name in new[] { stage, "Stage_" + (number + 1), "Stage_" + (number + 2) })
		{
			GameObject b = GameObject.Find(name);
			Say(name + " button: " + b.GetComponent<Image>().sprite.name + ", scale " + b.transform.localScale.x + ", clickable " + b.GetComponent<Button>().enabled);
		}
		// The click asks for the stage's scene; as with the shop, one frame loads it and the next
		// runs Start.
		button.GetComponent<Button>().onClick.Invoke();
		Host.Frame(FrameTime);
		Host.Frame(FrameTime);
		Say("scene " + Application.loadedLevelName + ": camera at " + Camera.main.transform.position + ", life " + Life.Lifepoint);

		// The stage's start animation calls the opening pan.
		GameObject.Find("CameraScroll").GetComponent<CameraScroll>().doShowGoal();
		Play(2f);
		Say("panning: camera at " + Camera.main.transform.position + ", tutorial " + Shown("TutorialPanel") + ", car at " + GameObject.Find("car(Clone)").transform.position);
		Play(3f);
		Say("pan done: camera at " + Camera.main.transform.position + ", tutorial " + Shown("TutorialPanel") + ", car at " + GameObject.Find("car(Clone)").transform.position);

		// The magnet is taken before the diamonds, so they are collected while it is on.
		Touch(GameObject.Find("Magnet"));
		Touch(GameObject.Find("Clock"));
		Say("magnet on " + magnetswitch.magnetflag + ", magnet music " + Shown("magnet") + ", time left " + GameObject.Find("Limit").GetComponent<Limit>().limitTime.ToString("F1"));
		for (int i = 0; i < 15; i++)
		{
			// GetComponentInChildren skips inactive objects, so this finds the one diamond kind
			// the slot left shown.
			Touch(GameObject.Find("diamondparent " + i).GetComponent<diamondparent>().GetComponentInChildren<diamond>().gameObject);
		}
		Say("diamonds taken: score " + Score.Scorepoint);
		Play(1f);

		// Touching the goal clears the stage; 3 s of frames pass before the result is read.
		Touch(GameObject.Find("goaldiamond 1"));
		Play(3f);
		Say("clear " + Shown("ClearUI") + ", stars: Star1 " + Shown("Star1") + ", Star2 " + Shown("Star2") + ", Star3 " + Shown("Star3") + ", bonus " + GameObject.Find("result5").GetComponent<Text>().text
			+ ", currency " + CommonData.Instance.currency + ", saved " + stage + " = " + PlayerPrefs.GetString(stage, "") + ", after-clear tutorial " + Shown("AfterClearTutorial"));

		// Releasing Escape stands for the back key; two frames give any load it asks for time to
		// happen.
		Input.SetKeyUp(KeyCode.Escape);
		Host.Frame(FrameTime);
		Host.Frame(FrameTime);
		Say("back key: scene " + Application.loadedLevelName);
	}
}
