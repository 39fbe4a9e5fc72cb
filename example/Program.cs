// The start: a short host that does the engine's part for logicscript, and no more.
using System;
using System.Reflection;
using UnityEngine;

public class Host {
	public const int FramesPerSecond = 60;
	readonly logicscript game;
	readonly MethodInfo update, onGUI;

	public Host(string prefsFile) {
		Screen.width = 1080;
		Screen.height = 1920;
		Time.deltaTime = 1f / FramesPerSecond;
		Application.quitting = false;
		PlayerPrefs.path = prefsFile;

		// After the screen size: the script's field initialisers read it.
		game = new logicscript();
		// The scene that would assign the art and sounds isn't written: each gets a blank placeholder.
		foreach (FieldInfo field in typeof(logicscript).GetFields()) {
			object placeholder = Activator.CreateInstance(field.FieldType);
			field.FieldType.GetField("name").SetValue(placeholder, field.Name);
			field.SetValue(game, placeholder);
		}

		// Unity calls these by name, though the script declares them private.
		BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
		update = typeof(logicscript).GetMethod("Update", flags);
		onGUI = typeof(logicscript).GetMethod("OnGUI", flags);
		typeof(logicscript).GetMethod("Start", flags).Invoke(game, null);
	}

	// One frame; a click releases the mouse button at (x, y), counted from the top left.
	public void Frame(Vector3? click = null) {
		Input.mouseButtonReleased = click.HasValue;
		if (click.HasValue) {
			Input.mousePosition = new Vector3(click.Value.x, Screen.height - click.Value.y, 0);
		}
		update.Invoke(game, null);
		if (click.HasValue) {
			// As in Unity, the release is handed to OnGUI before the pass that draws the frame.
			GUI.release = click;
			onGUI.Invoke(game, null);
			GUI.release = null;
		}
		GUI.drawn.Clear();
		onGUI.Invoke(game, null);
	}

	public void Wait(float seconds) {
		for (int i = 0; i < Math.Round(seconds * FramesPerSecond) && !Application.quitting; i++) {
			Frame();
		}
	}

	public static void Main() {
		Host host = new Host("playerprefs.txt");
		string line;
		while (!Application.quitting && (line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) {
				continue;
			}
			switch (words[0]) {
			case "wait":
				host.Wait(float.Parse(words[1]));
				break;
			case "click":
				host.Frame(new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0));
				break;
			case "show":
				foreach (var d in GUI.drawn) {
					Console.WriteLine(d.kind + " " + d.rect.x + " " + d.rect.y + " " + d.rect.width + " " + d.rect.height + " \"" + d.text + "\" " + d.name);
				}
				break;
			default:
				Console.WriteLine("commands: wait S, click X Y, show");
				break;
			}
		}
	}
}
