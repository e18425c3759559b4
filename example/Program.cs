using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: loads the menu, then reads one command a line (press NAME, key NAME [N], tilt X,
/// touch, meet NAME, frames N) and prints the level, the shown texts and what was asked of
/// Application after each.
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
		var shown = Engine.Objects.Select(o => o.GetComponent<GUIText>()).Where(t => t && t.enabled && !string.IsNullOrEmpty(t.text)).Select(t => t.text)
			.Concat(Engine.Objects.Select(o => o.GetComponent<TextMesh>()).Where(t => t && !string.IsNullOrEmpty(t.text)).Select(t => t.text));
		Console.WriteLine("level " + Application.loadedLevel + ": " + string.Join(" | ", shown)
			+ (Application.quitAsked ? " [quit asked]" : "") + (Application.urlAsked != null ? " [open " + Application.urlAsked + "]" : ""));
		Application.urlAsked = null;
	}
}
