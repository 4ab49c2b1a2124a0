// Stand-in for the NGUI UI library's buttons (UIButton, UIButtonActivate, EventDelegate); written from what this project's scripts and host call.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class EventDelegate
{
	MonoBehaviour target;
	string methodName;

	public EventDelegate(MonoBehaviour target, string methodName) { this.target = target; this.methodName = methodName; }

	// Calls the target's method (private or inherited too) with no arguments; a destroyed target is skipped.
	public void Execute()
	{
		if (target == null) return;
		const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		for (System.Type t = target.GetType(); t != null; t = t.BaseType)
		{
			MethodInfo m = t.GetMethod(methodName, all, null, System.Type.EmptyTypes, null);
			if (m != null) { m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null); return; }
		}
		throw new System.MissingMethodException(target.GetType().Name, methodName);
	}
}

public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();

	public void OnClick()
	{
		for (int i = 0; i < onClick.Count; i++) onClick[i].Execute();
	}
}

// Sets its target object active or inactive (`state`) when its object is clicked.
public class UIButtonActivate : MonoBehaviour
{
	public GameObject target;
	public bool state = true;

	void OnClick()
	{
		if (target != null) target.SetActive(state);
	}
}
