// Stand-in for NGUI's tweens: UITweener, TweenPosition, TweenRotation, TweenScale, TweenColor, TweenAlpha, UIPlayTween.
using System;
using System.Collections.Generic;
using UnityEngine;
using AnimationOrTween;

namespace AnimationOrTween {
	public enum DisableCondition { DisableAfterReverse = -1, DoNotDisable = 0, DisableAfterForward = 1 }
	public enum EnableCondition { DoNothing = 0, EnableThenPlay }
}

public abstract class UITweener : MonoBehaviour {
	public enum Style { Once, Loop, PingPong }
	public Style style;
	public float duration = 1;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	[NonSerialized] public float tweenFactor;
	[NonSerialized] bool reverse;

	public void Play(bool forward = true) {
		reverse = !forward;
		enabled = true;
	}

	public void PlayReverse() { Play(false); }

	public void ResetToBeginning() {
		tweenFactor = reverse ? 1 : 0;
		Apply(tweenFactor);
	}

	/// <summary>
	/// This always advances by unscaled time; NGUI does so only when ignoreTimeScale is set, which
	/// is its default.
	/// </summary>
	protected void Update() {
		tweenFactor += (duration > 0 ? RealTime.deltaTime / duration : 1) * (reverse ? -1 : 1);
		if (style == Style.Loop) {
			tweenFactor -= (float)Math.Floor(tweenFactor);
		} else if (style == Style.PingPong && (tweenFactor > 1 || tweenFactor < 0)) {
			tweenFactor = tweenFactor > 1 ? 2 - tweenFactor : -tweenFactor;
			reverse = !reverse;
		} else if (style == Style.Once && (tweenFactor >= 1 || tweenFactor <= 0)) {
			tweenFactor = Mathf.Clamp01(tweenFactor);
			Apply(tweenFactor);
			enabled = false;
			EventDelegate.Execute(onFinished);
			return;
		}
		Apply(tweenFactor);
	}

	protected abstract void Apply(float f);
}

public class TweenPosition : UITweener {
	public Vector3 from, to;
	protected override void Apply(float f) { transform.localPosition = from + (to - from) * f; }
}

public class TweenRotation : UITweener {
	public Vector3 from, to;
	/// <summary>
	/// This sets the world eulerAngles, while NGUI's TweenRotation sets localRotation, so the two
	/// differ under a rotated parent.
	/// </summary>
	protected override void Apply(float f) { transform.eulerAngles = from + (to - from) * f; }
}

public class TweenScale : UITweener {
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void Apply(float f) { transform.localScale = from + (to - from) * f; }
}

public class TweenColor : UITweener {
	public Color from = Color.white, to = Color.white;

	/// <summary>
	/// Only a UIWidget on the same object is tinted; NGUI's TweenColor also drives lights, renderer
	/// materials and sprite renderers.
	/// </summary>
	protected override void Apply(float f) {
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) w.color = new Color(Mathf.Lerp(from.r, to.r, f), Mathf.Lerp(from.g, to.g, f), Mathf.Lerp(from.b, to.b, f), Mathf.Lerp(from.a, to.a, f));
	}
}

public class TweenAlpha : UITweener {
	public float from = 1, to = 1;

	protected override void Apply(float f) {
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) w.alpha = Mathf.Lerp(from, to, f);
	}
}

public class UIPlayTween : MonoBehaviour {
	public GameObject tweenTarget;
	public bool resetOnPlay, resetIfDisabled;
	public DisableCondition disableWhenFinished;
	public EnableCondition ifDisabledOnPlay;
	[NonSerialized] bool playing, forward;

	GameObject Target { get { return tweenTarget != null ? tweenTarget : gameObject; } }

	public void Play(bool forward) {
		this.forward = forward;
		playing = true;
		if (ifDisabledOnPlay == EnableCondition.EnableThenPlay) Target.SetActive(true);
		foreach (UITweener tw in Target.GetComponents<UITweener>()) {
			bool wasEnabled = tw.enabled;
			tw.Play(forward);
			if (resetOnPlay || resetIfDisabled && !wasEnabled) tw.ResetToBeginning();
		}
	}

	void OnClick() { Play(true); }

	void Update() {
		if (!playing) return;
		foreach (UITweener tw in Target.GetComponents<UITweener>()) if (tw.enabled) return;
		playing = false;
		if ((int)disableWhenFinished == (forward ? 1 : -1)) Target.SetActive(false);
	}
}
