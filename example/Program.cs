// The example host's start: `dotnet run --project example -- golf` or `-- island` loads GolfStart,
// then reads commands from standard input, one a line; the end of input closes the window.
using System;
using UnityEngine;

public static class Program {
	public static int Main(string[] args) {
		string program = args.Length == 1 ? args[0] : string.Empty;
		if (program != "golf" && program != "island") {
			Console.WriteLine("usage: dotnet run --project example -- golf|island");
			return 2;
		}
		Host.Start(program, program + ".prefs");
		Console.WriteLine(Host.Run("frames 1"));
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			Console.WriteLine("> " + line);
			Console.WriteLine(Host.Run(line));
		}
		if (!Engine.quit) Application.Quit();
		return 0;
	}
}
