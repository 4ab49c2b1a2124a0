// The host stands in for the engine's player program and its scene files (scenes built in code with blank
// placeholders). Commands: the player's input (frames, clicks, touch, steering) and what the screen shows.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class Commands
{
	/// <summary>Runs one command line and returns the screen after it (or the error line).</summary>
	public static string Execute(string line)
	{
		string[] w = (line ?? "").Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		try
		{
			if (w.Length == 1 && int.TryParse(w[0], out int n) && n >= 0) EngineHost.Run(n);
			else if (w.Length == 2 && w[0] == "click")
			{
				UIButton b = Array.Find(UnityEngine.Object.FindObjectsOfType<UIButton>(), x => x.gameObject.name == w[1]);
				if (b == null) return "no active button " + w[1];
				b.gameObject.SendMessage("OnClick"); // as NGUI clicks: the message to every script of the button's object
			}
			else if (w.Length == 1 && (w[0] == "hold" || w[0] == "release")) Input.SetMouseButton(0, w[0] == "hold");
			else if (w.Length == 2 && w[0] == "steer" && (w[1] == "-1" || w[1] == "0" || w[1] == "1")) Input.SetAxis("Horizontal", int.Parse(w[1]));
			else return "unknown command";
		}
		catch (Exception e)
		{
			return "error: " + e.GetType().Name + ": " + e.Message + "\n" + Screen();
		}
		return Screen();
	}

	/// <summary>The game state, the active UI panels and every visible UI label ("name: text"), in hierarchy order.</summary>
	public static string Screen()
	{
		var sb = new StringBuilder("state: " + GameState.m_currentState + "\npanels:");
		foreach (GameObject p in Scenes.Panels) if (p != null && p.activeInHierarchy) sb.Append(' ').Append(p.name);
		var live = new HashSet<UILabel>(UnityEngine.Object.FindObjectsOfType<UILabel>());
		foreach (UILabel l in Scenes.Labels)
			if (live.Contains(l) && l.text != "" && Visible(l.transform)) sb.Append('\n').Append(l.name).Append(": ").Append(l.text);
		return sb.ToString();
	}

	// A label faded out (its own or an enclosing widget's alpha at 0) shows nothing.
	static bool Visible(Transform t)
	{
		for (; t != null; t = t.parent)
		{
			UIWidget w = t.GetComponent<UIWidget>();
			if (w != null && w.color.a <= 0.01f) return false;
		}
		return true;
	}
}
