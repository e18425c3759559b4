/*
 * Runs the game as a text harness on standard input: Main registers the two scenes, loads level 0,
 * then turns each non-empty line into one command and, after it, one status line. Command maps the
 * first word onto the Scenes helpers, Input and EasyTouch, which advance the engine by frames.
 * Print lists what each live object shows and the Application requests, then clears the requested
 * address.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: loads the menu, then reads one command a line (press NAME, key NAME [N], tilt X,
/// touch, meet NAME, frames N) and prints after each the level, what is shown (texts, buttons,
/// suits, the runner's place and moves) and what was asked of Application.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Application.LoadLevel(0);
		string line;
		while (!Application.quitAsked && (line = Console.ReadLine()) != null)
		{
			var word = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (word.Length == 0) continue;
			// A bad number, an unknown key name, button or command, or a missing argument word
			// prints "? " with the line, and no status line follows.
			try { Command(word); }
			catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
			{
				Console.WriteLine("? " + line);
				continue;
			}
			Print();
		}
	}

	static void Command(string[] word)
	{
		switch (word[0])
		{
			case "press":
				Scenes.Press(word[1]);
				break;
			case "key":
				// KeyCode names match case-sensitively: "key Space 3" holds Space for three
				// frames, and with no count it holds one frame.
				Scenes.Key((KeyCode)Enum.Parse(typeof(KeyCode), word[1]), word.Length > 2 ? int.Parse(word[2]) : 1);
				break;
			case "tilt":
				Input.acceleration = new Vector3(float.Parse(word[1], CultureInfo.InvariantCulture), 0, 0);
				Scenes.Frames(1);
				break;
			case "touch":
				EasyTouch.Touch();
				Scenes.Frames(1);
				break;
			case "meet":
				Scenes.Meet(word[1]);
				Scenes.Frames(1);
				break;
			case "frames":
				Scenes.Frames(int.Parse(word[1]));
				break;
			default:
				throw new ArgumentException();
		}
	}

	static void Print()
	{
		var shown = new List<string>();
		foreach (var o in Engine.Objects)
		{
			var text = o.GetComponent<GUIText>();
			if (text && text.enabled && !string.IsNullOrEmpty(text.text)) shown.Add(text.text);
			var mesh = o.GetComponent<TextMesh>();
			if (mesh && !string.IsNullOrEmpty(mesh.text)) shown.Add(mesh.text);
			var button = o.GetComponent<EasyButton>();
			if (button && button.enable && button.isActivated) shown.Add("[" + o.name + (button.NormalTexture ? " " + button.NormalTexture.name : "") + "]");
			var skin = o.GetComponent<Renderer>();
			if (skin && skin.material.mainTexture) shown.Add(o.name + " wears " + skin.material.mainTexture.name);
			var anim = o.GetComponent<Animator>();
			// Appends each of the three bools that is true after the position, e.g. "swat at
			// (6.66, 1.05, 0.00) Scivola" when only Scivola is set.
			if (anim) shown.Add(o.name + " at " + o.transform.position + string.Concat(new[] { "SaltoNormale", "Scivola", "eMorto" }.Where(anim.GetBool).Select(b => " " + b)));
		}
		Console.WriteLine("level " + Application.loadedLevel + ": " + string.Join(" | ", shown)
			+ (Application.quitAsked ? " [quit asked]" : "") + (Application.urlAsked != null ? " [open " + Application.urlAsked + "]" : ""));
		// Cleared so each OpenURL shows on one status line only; quitAsked stays set and ends the
		// loop in Main.
		Application.urlAsked = null;
	}
}
