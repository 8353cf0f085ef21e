using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts a level as the player does and drives it with console commands.
public abstract class GameTest
{
	protected static void Start(string level, int seed = 1)
	{
		Host.Output = TextWriter.Null;
		GameConsole.Start(level, seed);
	}

	protected static void Run(params string[] commands)
	{
		foreach (string command in commands) GameConsole.Execute(command);
	}

	protected static string Output { get { return string.Join("\n", Host.Lines); } }

	protected static T Find<T>(string name) where T : Component { return GameConsole.Named(name).GetComponent<T>(); }

	protected static void AssertNoErrors()
	{
		Assert.Empty(Host.Lines.Where(line => line.StartsWith("[error]")));
	}
}
