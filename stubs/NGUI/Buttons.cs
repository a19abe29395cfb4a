// Stand-in for NGUI's UIButtonColor, UIButton and EventDelegate.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class UIButtonColor : MonoBehaviour {
	public enum State { Normal, Hover, Pressed, Disabled }
	public Color defaultColor = Color.white, hover = Color.white;
	[NonSerialized] public State state;

	public void SetState(State state, bool instant) {
		this.state = state;
		UpdateColor(instant);
	}

	/// <summary>
	/// The instant flag is ignored and the color is set at once, where NGUI tweens it; Pressed
	/// reuses hover and Disabled is fixed gray, unlike NGUI's own pressed and disabledColor fields.
	/// </summary>
	public void UpdateColor(bool instant) {
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) w.color = state == State.Disabled ? Color.gray : state == State.Normal ? defaultColor : hover;
	}
}

public class UIButton : UIButtonColor {
	public string normalSprite;
	public List<EventDelegate> onClick = new List<EventDelegate>();

	void OnClick() {
		if (state != State.Disabled) EventDelegate.Execute(onClick);
	}
}

[Serializable]
public class EventDelegate {
	public MonoBehaviour target;
	public string methodName;
	public string[] parameters = new string[0];

	public EventDelegate() { }

	public EventDelegate(MonoBehaviour target, string methodName, params string[] parameters) {
		this.target = target;
		this.methodName = methodName;
		this.parameters = parameters;
	}

	public void Execute() {
		if (target == null) return;
		Type[] types = Array.ConvertAll(parameters, p => typeof(string));
		MethodInfo m = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, types, null);
		if (m == null) throw new MissingMethodException(target.GetType().Name, methodName);
		m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, parameters, null);
	}

	public static void Execute(List<EventDelegate> list) {
		if (list != null) foreach (EventDelegate d in list.ToArray()) d.Execute();
	}
}
