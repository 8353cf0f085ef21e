public static partial class Scenes
{
	static void BuildTable(string level) { }
	static void BuildCardBrain() { }
}
