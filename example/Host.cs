// The example host's command loop: the player's clicks, holds, keys, slides, typing, touches and
// contacts, each followed by the scene's name, the frame number and the screen of the last frame.
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Host {
	/// <summary>Starts the program ("golf" or "island") with its prefs file on GolfStart.</summary>
	public static void Start(string program, string prefsFile) {
		Engine.Start(scene => Scenes.Build(program, scene), prefsFile, "GolfStart");
	}

	/// <summary>Runs one command; returns what it says, then the scene, the frame and the screen.</summary>
	public static string Run(string command) {
		string[] words = Regex.Matches(command, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value).ToArray();
		string said = words.Length == 0 ? null : Do(words);
		return (said == null ? string.Empty : said + "\n") + Engine.scene + " frame " + Engine.frame + "\n" + string.Join("\n", Engine.screen);
	}

	static string Do(string[] words) {
		string said = null;
		switch (words[0]) {
		case "frames":
			Frames(int.Parse(words[1]));
			break;
		case "click":
			Engine.click = words[1];
			Frames(1);
			if (Engine.click != null) said = "no button " + words[1];
			Engine.click = null;
			Frames(1);
			break;
		case "hold":
			Engine.held = words[1];
			Frames(int.Parse(words[2]));
			Engine.held = null;
			break;
		case "key":
			KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1]);
			Engine.keys.Add(key);
			Frames(int.Parse(words[2]));
			Engine.keys.Remove(key);
			break;
		case "slide":
			Engine.slides[words[1]] = float.Parse(words[2], CultureInfo.InvariantCulture);
			Frames(1);
			break;
		case "type":
			Engine.typed = words[1];
			Frames(1);
			break;
		case "touch":
			GameObject touched = GameObject.Find(words[1]);
			if (touched == null) return "no object " + words[1];
			touched.SendMessage("OnMouseDown");
			Frames(1);
			break;
		case "collide":
		case "leave":
			GameObject a = GameObject.Find(words[1]), b = GameObject.Find(words[2]);
			if (a == null || b == null) return "no object " + (a == null ? words[1] : words[2]);
			Engine.Contact(a, b, words[0] == "collide");
			Frames(1);
			break;
		case "where":
			GameObject go = GameObject.Find(words[1]);
			if (go == null) return "no object " + words[1];
			return go.name + ": position " + go.transform.position + " euler " + go.transform.rotation.eulerAngles + " velocity " + (go.rigidbody == null ? Vector3.zero : go.rigidbody.velocity);
		default:
			return "commands: frames N, click TEXT, hold TEXT N, key K N, slide LABEL VALUE, type TEXT, touch NAME, collide A B, leave A B, where NAME";
		}
		return said;
	}

	static void Frames(int count) {
		for (int i = 0; i < count && !Engine.quit; i++) Engine.Frame();
	}
}
