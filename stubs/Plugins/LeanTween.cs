// A small stand-in for the outside Unity library LeanTween, written from this game's callers
// (BuildingScript, CharPicControl). Linear tweens, stepped each frame by a hidden object of its own.
using System.Collections.Generic;
using UnityEngine;

// one tween: an alpha or a position, from the value it had when made to the target
public class LTDescr {
	internal GameObject go;
	internal bool isAlpha;
	internal Vector3 from, to;
	internal float fromAlpha, toAlpha;
	internal float time, passed;

	// moves on by dt; true when finished (the final value is then set)
	internal bool step(float dt) {
		passed += dt;
		float t = time > 0 ? Mathf.Clamp01(passed / time) : 1;
		if (isAlpha) {
			Color c = go.renderer.material.color;
			c.a = fromAlpha + (toAlpha - fromAlpha) * t;
			go.renderer.material.color = c;
		} else {
			go.transform.position = from + (to - from) * t;
		}
		return t >= 1;
	}
}

public static class LeanTween {
	static List<LTDescr> tweens = new List<LTDescr>();
	static GameObject runner;

	// tweens go.renderer.material.color's alpha from its current value
	public static LTDescr alpha(GameObject go, float to, float time) {
		return add(new LTDescr { go = go, isAlpha = true, time = time, fromAlpha = go.renderer.material.color.a, toAlpha = to });
	}

	// tweens transform.position from its current value
	public static LTDescr move(GameObject go, Vector3 to, float time) {
		return add(new LTDescr { go = go, time = time, from = go.transform.position, to = to });
	}

	public static void cancel(GameObject go) {
		tweens.RemoveAll(d => d.go == go);
	}

	public static bool isTweening(GameObject go) {
		return tweens.Exists(d => d.go == go);
	}

	static LTDescr add(LTDescr d) {
		// the hidden stepping object, made again when gone (its old tweens go with it)
		if (runner == null) {
			tweens.Clear();
			runner = new GameObject("LeanTween");
			runner.hideFlags = HideFlags.HideInHierarchy;
			Object.DontDestroyOnLoad(runner);
			runner.AddComponent<Runner>();
		}
		tweens.Add(d);
		return d;
	}

	class Runner : MonoBehaviour {
		// steps every tween in order; drops finished ones and those whose object was destroyed
		void Update() {
			tweens.RemoveAll(d => d.go == null || d.step(Time.deltaTime));
		}
	}
}
