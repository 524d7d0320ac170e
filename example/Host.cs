// The example host: registers the three scenes (Scenes.cs), loads MainMenuScene and plays it from
// commands typed one a line, in frames of 1/60 s, printing one screen line after each command.
using System;
using System.Globalization;
using UnityEngine;

public static class Host {

	const float Frame = 1f / 60f;

	static void Main ()
	{
		Console.WriteLine(Start());
		string command;
		while (!Engine.quit && (command = Console.ReadLine()) != null)
			Console.WriteLine(Run(command));
	}

	public static string Start ()
	{
		Scenes.Register();
		Application.LoadLevel("MainMenuScene");
		Step(null, false, false, KeyCode.None);
		Step(null, false, false, KeyCode.None);
		return ScreenLine();
	}

	// tap NAME, hold NAME SECONDS, drag DX DY, key Escape, wait SECONDS; each ends with a frame
	// without input.
	public static string Run (string command)
	{
		string[] words = command.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 2 && words[0] == "tap")
			Press(words[1], 2);
		else if (words.Length == 3 && words[0] == "hold")
			Press(words[1], Math.Max(2, Frames(words[2])));
		else if (words.Length == 3 && words[0] == "drag")
		{
			Touch touch = new Touch { position = new Vector2(Screen.width / 2f, Screen.height / 2f), phase = TouchPhase.Moved };
			touch.deltaPosition = new Vector2(Number(words[1]), Number(words[2]));
			Step(touch, false, false, KeyCode.None);
		}
		else if (words.Length == 2 && words[0] == "key" && words[1] == "Escape")
			Step(null, false, false, KeyCode.Escape);
		else if (words.Length == 2 && words[0] == "wait")
		{
			for (int i = Frames(words[1]); i > 0; i--)
				Step(null, false, false, KeyCode.None);
		}
		else
			Console.WriteLine("unknown command: " + command);
		Step(null, false, false, KeyCode.None);
		return ScreenLine();
	}

	// Every active object that has a Renderer, in scene order, a TextMesh's text after '='.
	public static string ScreenLine ()
	{
		string line = Application.loadedLevelName + ":";
		foreach (GameObject o in Engine.Objects())
		{
			if (!o.activeInHierarchy || o.GetComponent<Renderer>() == null)
				continue;
			line += " " + o.name;
			if (o.GetComponent<TextMesh>() != null)
				line += "=" + o.GetComponent<TextMesh>().text;
		}
		return line;
	}

	// A touch and mouse button 0 held still where the HUD camera shows the object: down in the
	// first frame, up in the last.
	static void Press (string name, int frames)
	{
		GameObject target = GameObject.Find(name);
		if (target == null)
		{
			Console.WriteLine("no active object " + name);
			return;
		}
		Vector3 at = target.transform.position - GameObject.Find("HudCamera").transform.position;
		Touch touch = new Touch { position = new Vector2(at.x + Screen.width / 2f, at.y + Screen.height / 2f) };
		for (int i = 0; i < frames; i++)
		{
			touch.phase = i == 0 ? TouchPhase.Began : i == frames - 1 ? TouchPhase.Ended : TouchPhase.Stationary;
			Step(touch, i == 0, i == frames - 1, KeyCode.None);
		}
	}

	static void Step (Touch? touch, bool down, bool up, KeyCode key)
	{
		Input.touches = touch == null ? new Touch[0] : new[] { touch.Value };
		Input.mousePosition = touch == null ? Vector3.zero : touch.Value.position;
		Input.mouseDown = down;
		Input.mouseUp = up;
		Input.mouseHeld = touch != null && touch.Value.phase != TouchPhase.Moved && !up;
		Input.key = key;
		Engine.Step(Frame);
	}

	static float Number (string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static int Frames (string seconds)
	{
		return (int)Math.Round(Number(seconds) / Frame);
	}
}
