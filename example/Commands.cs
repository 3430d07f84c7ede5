// The host's commands: each feeds the input of a frame (or of several, for wait) and runs it; Screen
// tells what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Commands
{
	/// <summary>
	/// Invariant culture, so numbers are written with a decimal point whatever the machine's
	/// locale.
	/// </summary>
	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	public static void Do(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w[0])
		{
			case "button":
				// Any public method of ButtonClick can be named, matching case exactly; an unknown
				// name throws before any frame runs, and Program prints it as an error.
				MethodInfo click = typeof(ButtonClick).GetMethod(w[1]) ?? throw new ArgumentException("no button " + w[1]);
				ButtonClick buttons = Object.FindObjectOfType<ButtonClick>();
				// The click runs inside the step, after the Starts and before the Updates, which
				// is where a UI click would land.
				Engine.Step(() => click.Invoke(buttons, null));
				break;
			case "touch":
				// Substring(5) drops the word "touch"; fingers are split on '|' and numbered by
				// place, so "touch 10 20 began|50 20 moved 4 0" gives finger 0 and finger 1.
				Input.touches = line.Substring(5).Split('|').Select(Finger).ToArray();
				Engine.Step();
				break;
			case "key":
				Input.keysDown.Add(w[1]);
				Engine.Step();
				break;
			case "slide":
				GameObject.Find(w[1]).GetComponent<Slider>().value = F(w[2]);
				Engine.Step();
				break;
			case "scroll":
				Input.axes["Mouse ScrollWheel"] = F(w[1]);
				Engine.Step();
				break;
			case "hit":
				GameObject target = GameObject.Find(w[1]) ?? throw new ArgumentException("nothing named " + w[1]);
				Engine.Step(() =>
				{
					// Named Bullet_AP because PlayerCollision counts a hit only by that name;
					// Destroy with no delay removes it at the end of this same frame.
					GameObject shell = new GameObject("Bullet_AP");
					target.transform.SendMessage("OnCollisionEnter", new Collision { gameObject = shell });
					Object.Destroy(shell);
				});
				break;
			case "wait":
				// The frame count is seconds over frameTime, rounded: "wait 2" at 1/60 runs 120
				// steps, and 0 or less runs none.
				for (int i = (int)Math.Round(F(w[1]) / Engine.frameTime); i > 0; i--)
					Engine.Step();
				break;
			default:
				throw new ArgumentException("unknown command " + w[0]);
		}
	}

	/// <summary>"X Y PHASE [DX DY]", finger id by its place.</summary>
	static Touch Finger(string spec, int id)
	{
		string[] p = spec.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		return new Touch
		{
			fingerId = id,
			position = new Vector2(F(p[0]), F(p[1])),
			phase = Enum.Parse<TouchPhase>(p[2], true),
			deltaPosition = p.Length > 4 ? new Vector2(F(p[3]), F(p[4])) : Vector2.zero
		};
	}

	/// <summary>What the screen shows now, and the ads, sounds and links asked for since the last time.</summary>
	public static string Screen()
	{
		StringBuilder s = new StringBuilder();
		s.AppendLine("scene " + Application.loadedLevel + (Time.timeScale == 0f ? " (time frozen)" : ""));
		// The implicit bool drops destroyed objects, and activeInHierarchy drops panels whose own
		// flag or any parent's flag is off.
		s.AppendLine("showing: " + string.Join(", ", Scenes.shown.Where(g => g && g.activeInHierarchy).Select(g => g.name)));
		foreach (Component c in Engine.Components())
		{
			if (c is Text t && t.enabled && t.text != "")
				s.AppendLine("text " + t.name + ": " + t.text);
			if (c is GUITexture g && g.enabled)
				s.AppendLine("picture " + g.name + ": " + (g.texture ? g.texture.name : "none") + " at " + g.pixelInset);
			if (c is RadarSystem r)
				s.AppendLine(r.name + (r.enabled ? " on" : " off"));
		}
		// Step clears GUI.drawn just before OnGUI, so this lists what the last frame drew.
		foreach (var d in GUI.drawn)
			s.AppendLine("drawn " + d.texture.name + " at " + d.rect + (d.angle != 0f ? " turned " + d.angle.ToString("0.#") : ""));
		// Each drain prints and then empties its list, so a request shows up once, after the
		// command that caused it.
		Drain(s, "ad", AdsManager.SharedObject().asked);
		Drain(s, "sound", AudioSource.played);
		Drain(s, "url", Application.openedURLs);
		if (Application.quitCalled)
			s.AppendLine("quit");
		return s.ToString();
	}

	static void Drain(StringBuilder s, string what, List<string> items)
	{
		foreach (string item in items)
			s.AppendLine(what + ": " + item);
		items.Clear();
	}
}
