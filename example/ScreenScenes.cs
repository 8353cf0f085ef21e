public static partial class Scenes
{
	static void BuildWinner() { }
	static void BuildMillions() { }
	static void BuildScoring() { }
}
