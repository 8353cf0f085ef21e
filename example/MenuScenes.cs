public static partial class Scenes
{
	static void BuildMenu() { }
	static void BuildRegister() { }
}
