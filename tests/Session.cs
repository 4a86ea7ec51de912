// Starts a program as the example host does, with its own prefs file, and drives it with the
// host's commands. The engine state is static, so the tests run one at a time.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Session {
	/// <summary>The game's static fields as a new process has them.</summary>
	static readonly (FieldInfo Key, object Value)[] statics = typeof(Main).Assembly.GetTypes()
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral)
		.Select(f => (f, f.GetValue(null))).ToArray();

	public readonly string prefs = Path.GetTempFileName();

	public Session(string program, params string[] prefsLines) {
		File.WriteAllLines(prefs, prefsLines);
		Start(program);
	}

	/// <summary>A program start: the game's statics as a new process has them, the prefs file read.</summary>
	public void Start(string program) {
		foreach (var field in statics) field.Key.SetValue(null, field.Value is Array ? ((Array)field.Value).Clone() : field.Value);
		Host.Start(program, prefs);
		Run("frames 1");
	}

	public string Run(params string[] commands) {
		string said = null;
		foreach (string command in commands) said = Host.Run(command);
		return said;
	}

	/// <summary>新游戏 or 继续 on the menu, through the Loading screen into the game.</summary>
	public string Enter(string button) {
		return Run("click " + button, "frames 12");
	}

	public string Screen { get { return string.Join("\n", Engine.screen); } }

	public Vector3 Where(string name) {
		return GameObject.Find(name).transform.position;
	}
}
