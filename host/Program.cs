// The game's start: builds the scenes, opens the Menu scene and plays the commands read from
// standard input, one a line, until the input ends or the game quits, and then destroys
// every object, as Unity does on quit.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	public static void Main()
	{
		Console.WriteLine("Commands: click PATH | tile X Y | press PATH METHOD [ARG] | key escape | focus on|off | wait SECONDS | screen");
		Scenes.Register();
		SceneManager.LoadScene("Menu");
		EngineLoop.Frame();
		string line;
		while (!EngineLoop.quitRequested && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			Console.WriteLine("> " + line);
			if (!Player.Execute(line)) Console.WriteLine("(not a command: " + line + ")");
		}
		EngineLoop.Reset();
	}
}
