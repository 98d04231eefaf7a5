// Stand-in for the iTween tweening library (not iTween): MoveTo moves an object and FadeTo fades its
// renderer's alpha, over the time after the delay, in scaled time, then sends oncomplete to
// oncompletetarget (else to the object itself). Written from the game's calls alone.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum EaseType { easeInOutSine }

	Hashtable args;
	bool fade;
	float elapsed;
	bool begun;
	Vector3 from;
	Vector3 to;
	float fromAlpha;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		target.AddComponent<iTween>().args = args;
	}

	public static void FadeTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.fade = true;
	}

	float Number(string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	void Update () {
		elapsed += Time.deltaTime;
		float delay = Number("delay", 0f);
		if (elapsed < delay)
		{
			return;
		}
		if (!begun)
		{
			begun = true;
			from = transform.position;
			to = new Vector3(Number("x", from.x), Number("y", from.y), Number("z", from.z));
			fromAlpha = fade ? GetComponent<Renderer>().material.color.a : 0f;
		}
		float time = Number("time", 1f);
		float done = time <= 0f ? 1f : Mathf.Clamp((elapsed - delay) / time, 0f, 1f);
		// easeInOutSine, the only ease the game asks for.
		float eased = -0.5f * ((float)Math.Cos(Math.PI * done) - 1f);
		if (fade)
		{
			Color color = GetComponent<Renderer>().material.color;
			color.a = fromAlpha + (Number("alpha", 0f) - fromAlpha) * eased;
			GetComponent<Renderer>().material.color = color;
		}
		else
		{
			transform.position = from + (to - from) * eased;
		}
		if (done < 1f)
		{
			return;
		}
		Destroy(this);
		if (args.ContainsKey("oncomplete"))
		{
			GameObject target = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
			target.SendMessage((string)args["oncomplete"]);
		}
	}
}
