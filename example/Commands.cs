// The example's commands, as a player gives them, and the screen printed as text.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Commands
{
	/// <summary>Runs one typed command; returns a line saying what was wrong, or null.</summary>
	public static string Run(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		switch(words[0])
		{
			case "click" when words.Length == 2:
				return Click(words[1]);
			case "swipe" when words.Length == 1:
				Swipe();
				return null;
			case "key" when words.Length == 2 && Enum.TryParse(words[1], out KeyCode key):
				Host.Press(key);
				return null;
			case "wait" when words.Length == 2 && float.TryParse(words[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float seconds) && seconds >= 0:
				Host.Wait(seconds);
				return null;
		}
		return "Unknown command: " + line.Trim() + " (click NAME, swipe, key Escape, wait SECONDS)";
	}

	static IEnumerable<Camera> Cameras()
	{
		return Host.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).Where(c => c && c.enabled);
	}

	static bool OnScreen(Vector3 point)
	{
		return point.x >= 0 && point.x <= UnityEngine.Screen.width && point.y >= 0 && point.y <= UnityEngine.Screen.height;
	}

	static bool Visible(GameObject go)
	{
		return go.activeInHierarchy && Cameras().Any(c => OnScreen(c.WorldToScreenPoint(go.transform.position)));
	}

	/// <summary>A tap on the active object of that name, at its screen point through the enabled camera that shows it.</summary>
	public static string Click(string name)
	{
		GameObject target = GameObject.Find(name);
		if(!target)
			return "No active object named " + name;
		foreach(Camera camera in Cameras())
		{
			Vector3 point = camera.WorldToScreenPoint(target.transform.position);
			if(OnScreen(point))
			{
				Host.Click(point);
				return null;
			}
		}
		return name + " is not on the screen";
	}

	/// <summary>A touch in the middle of the screen that begins, moves for six frames and ends.</summary>
	public static void Swipe()
	{
		var middle = new Vector2(UnityEngine.Screen.width / 2f, UnityEngine.Screen.height / 2f);
		Host.Touch(TouchPhase.Began, middle);
		for(int i = 0; i < 6; i++)
			Host.Touch(TouchPhase.Moved, middle);
		Host.Touch(TouchPhase.Ended, middle);
	}

	/// <summary>The 3 x 5 icons in the reel window, top row first, by the sprite each shows.</summary>
	public static string[,] Reels(VegasSlots slots)
	{
		var icons = new string[3, 5];
		for(int row = 0; row < 3; row++)
			for(int reel = 0; reel < 5; reel++)
				icons[row, reel] = slots.reelInfo[reel].slotOrder
					.OrderBy(slot => Math.Abs(slot.sprite.transform.position.y - (1 - row))).First()
					.sprite.GetComponent<SpriteRenderer>().sprite.name;
		return icons;
	}

	/// <summary>The screen as text; the lines the stand-ins printed are shown once.</summary>
	public static string Screen()
	{
		var text = new StringBuilder("== " + Application.loadedLevelName + " ==\n");
		foreach(GameObject go in Host.Objects)
		{
			var mesh = go.GetComponent<TextMesh>();
			if(mesh && !string.IsNullOrEmpty(mesh.text) && Visible(go))
				text.Append(go.name + ": " + mesh.text + "\n");
		}
		var slots = Host.Objects.Select(o => o.GetComponent<VegasSlots>()).FirstOrDefault(s => s);
		if(slots && slots.camera.enabled && slots.reelInfo.All(r => r.reel.activeInHierarchy))
		{
			string[,] icons = Reels(slots);
			for(int row = 0; row < 3; row++)
				text.Append("| " + string.Join(" | ", Enumerable.Range(0, 5).Select(reel => icons[row, reel].PadRight(8))) + " |\n");
		}
		if(slots)
		{
			var lit = slots.linesInfo.lineInfo.Select((line, i) => line.lineParent.activeSelf ? (i + 1).ToString() : null).Where(n => n != null);
			text.Append("Lit lines: " + (lit.Any() ? string.Join(" ", lit) : "none") + "\n");
		}
		foreach(string label in Host.Labels)
			text.Append("Label: " + label + "\n");
		foreach(string line in Host.Printed)
			text.Append("> " + line + "\n");
		Host.Printed.Clear();
		return text.ToString();
	}
}
