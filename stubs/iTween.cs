// A small working replacement for the iTween tween library, written from its callers: only the members
// that CameraContoroller calls. A tween is a component on its target that the frame loop updates.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// The tweens that are running; each takes itself out when it ends.
	/// </summary>
	public static List<iTween> tweens = new List<iTween> ();

	Vector3 from;
	Vector3 to;
	float time;
	float elapsed;

	/// <summary>
	/// Pairs of name and value.
	/// </summary>
	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2) {
			hash [args [i]] = args [i + 1];
		}
		return hash;
	}

	/// <summary>
	/// Turns the target's local rotation to the angles "x", "y" and "z" over "time" seconds, each the
	/// shorter way round.
	/// </summary>
	public static void RotateTo (GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween> ();
		tween.from = target.transform.localEulerAngles;
		tween.to = new Vector3 (Convert.ToSingle (args ["x"]), Convert.ToSingle (args ["y"]), Convert.ToSingle (args ["z"]));
		tween.time = Convert.ToSingle (args ["time"]);
		tweens.Add (tween);
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		if (elapsed < time) {
			float part = elapsed / time;
			transform.localRotation = Quaternion.Euler (Turn (from.x, to.x, part), Turn (from.y, to.y, part), Turn (from.z, to.z, part));
		} else {
			transform.localRotation = Quaternion.Euler (to.x, to.y, to.z);
			tweens.Remove (this);
			Destroy (this);
		}
	}

	static float Turn (float from, float to, float part)
	{
		return from + (((to - from) % 360 + 540) % 360 - 180) * part;
	}
}
