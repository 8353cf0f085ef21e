// The host's part, which Unity plays in the real game: builds the scene of the level asked for, runs
// its frames and feeds it the player's input, typed as console commands on standard input.
//   dotnet run --project example -- [LEVEL]
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		GameConsole.Start(args.Length > 0 ? args[0] : Scenes.Levels[0], 1);
		string line;
		while (!Host.HasQuit && (line = Console.ReadLine()) != null)
			GameConsole.Execute(line);
	}
}
