public static partial class Scenes
{
	static void BuildPairs() { }
	static void BuildFours() { }
}
