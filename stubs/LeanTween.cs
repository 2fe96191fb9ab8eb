// Stand-in for the LeanTween library; update stands in for Unity's frames.
using System;
using System.Collections.Generic;
using UnityEngine;

public class LTDescr {
	internal RectTransform rect;
	internal float from, to, time, passed;
	internal bool pingPong;

	public LTDescr setLoopPingPong () {
		pingPong = true;
		return this;
	}
}

public static class LeanTween {
	private static List<LTDescr> tweens = new List<LTDescr> ();

	public static LTDescr moveX (RectTransform rect, float to, float time) {
		LTDescr tween = new LTDescr { rect = rect, from = rect.anchoredPosition.x, to = to, time = time };
		tweens.Add (tween);
		return tween;
	}

	public static void cancel (GameObject gameObject) {
		tweens.RemoveAll (tween => tween.rect.gameObject == gameObject);
	}

	public static void update (float seconds) {
		foreach (LTDescr tween in tweens.ToArray ()) {
			tween.passed += seconds;
			float part = tween.passed / tween.time;
			if (!tween.pingPong && part >= 1f) {
				tweens.Remove (tween);
			}
			part = tween.pingPong ? 1f - Math.Abs (part % 2f - 1f) : Math.Min (part, 1f);
			tween.rect.anchoredPosition.x = tween.from + (tween.to - tween.from) * part;
		}
	}
}
