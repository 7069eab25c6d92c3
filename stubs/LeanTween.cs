// A small working replacement for the LeanTween tween library: alpha and scale only, moved from
// where they are to the target over the given game time as the engine stand-in runs frames.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class LeanTween {

	static void Tween (float time, Action<float> set) {
		float done = 0;
		Engine.OnFrame (dt => {
			done += dt;
			set (Math.Min (1, done / time));
			return done < time;
		});
	}

	// Fades the Image on the RectTransform's object.
	public static void alpha (RectTransform rt, float to, float time) {
		Image image = rt.gameObject.GetComponent<Image> ();
		float from = image.color.a;
		Tween (time, k => image.color.a = from + (to - from) * k);
	}

	public static void scale (GameObject go, Vector3 to, float time) {
		Transform t = go.transform;
		Vector3 from = t.localScale;
		Tween (time, k => t.localScale = from + (to - from) * k);
	}
}
