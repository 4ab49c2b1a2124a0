// The host stands in for the engine's player program and its scene files (scenes built in code with blank
// placeholders). It loads the splash scene, then reads one command a line and prints the screen after each.
// Settings: GAMECENTER_PORT (version server port, 8080), GAME_PREFS (the PlayerPrefs file, player.prefs).
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		if (int.TryParse(Environment.GetEnvironmentVariable("GAMECENTER_PORT"), out int port)) Scenes.GameCenterPort = port;
		string prefs = Environment.GetEnvironmentVariable("GAME_PREFS");
		PlayerPrefs.Load(string.IsNullOrEmpty(prefs) ? "player.prefs" : prefs);
		UnityEngine.Random.InitState(Environment.TickCount);
		Scenes.Register();
		EngineHost.LoadScene(0);
		Console.WriteLine(Commands.Screen());
		for (string line; (line = Console.ReadLine()) != null;) Console.WriteLine(Commands.Execute(line));
	}
}
