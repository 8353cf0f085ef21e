/*
 * Turns text lines into actions on the Host. Start seeds the Host, gives it the level list and
 * Scenes.Build, and then loads the first level. Execute splits each line into a command word and
 * the rest, then dispatches on the word. Click and Key set an input, run one Host.Frame, clear the
 * input and run another. Click, text and show find their objects through Named.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// The console commands: wait, click, key, type, text, show, prefs, pref, load, seed, quit.
public static class GameConsole
{
	public static void Start(string level, int seed)
	{
		// Reset runs before Levels and BuildLevel are assigned, and Load runs last, once both are
		// in place.
		Host.Reset(seed);
		Host.Levels = Scenes.Levels;
		Host.BuildLevel = Scenes.Build;
		Host.Load(LevelName(level));
	}

	private static string LevelName(string level)
	{
		int index;
		// A number picks a name from Scenes.Levels, so "3" loads "Blackjack"; any other text is
		// used as the name itself. An index outside the array throws.
		return int.TryParse(level, out index) ? Scenes.Levels[index] : level;
	}

	public static void Execute(string line)
	{
		// For "text Balance 42" the command is "text" and rest is "Balance 42". A line with no
		// space leaves rest empty. A line that starts with a space gives an empty command, which
		// the "" case ignores.
		string command = line.Split(' ')[0];
		string rest = line.Length > command.Length ? line.Substring(command.Length + 1) : "";
		switch (command)
		{
			// With the invariant culture, "0.5" parses the same way whatever the machine's locale.
			case "wait": Host.Run(float.Parse(rest, CultureInfo.InvariantCulture)); break;
			case "click": Click(rest); break;
			// Key names match regardless of case, so "space" parses as KeyCode.Space.
			case "key": Key((KeyCode)Enum.Parse(typeof(KeyCode), rest.Trim(), true)); break;
			case "type": Host.Type(rest); break;
			case "text": SetText(rest); break;
			case "show": Show(rest); break;
			case "prefs": foreach (var pref in PlayerPrefs.values) Host.Print("[prefs] " + pref.Key + " = " + pref.Value); break;
			case "pref": SetPref(rest); break;
			case "load": Host.Load(LevelName(rest.Trim())); break;
			case "seed": Host.Seed(int.Parse(rest.Trim())); break;
			case "quit": Application.Quit(); Host.Frame(); break;
			case "": break;
			default: Host.Print("[console] unknown command: " + line); break;
		}
	}

	// The active object of that name, else an inactive one; a path such as "Seat/PotStack" also works.
	public static GameObject Named(string name)
	{
		GameObject[] all = Host.SceneObjects();
		// For " Deal " with padding, if the first two lookups find nothing, the recursion retries
		// with "Deal". A name that is already trimmed ends with null.
		return GameObject.Find(name) ?? all.FirstOrDefault(go => go.name == name)
			?? (name.Trim() != name ? Named(name.Trim()) : null);
	}

	public static void Click(string name)
	{
		GameObject target = Named(name);
		Vector3? point = null;
		// The click point comes from the first source that applies. A GUITexture gives its inset's
		// centre offset by its position times the screen size. Otherwise the main camera projects
		// the object's position. Otherwise any shown GUI button labelled with the name is used,
		// the last match winning, with y flipped because those rectangles count from the top.
		if (target != null && target.guiTexture != null)
			point = (Vector3)target.guiTexture.pixelInset.center + Vector3.Scale(target.transform.position, new Vector3(Screen.width, Screen.height, 0f));
		else if (target != null && Camera.main != null) point = Camera.main.WorldToScreenPoint(target.transform.position);
		else
			foreach (var button in Host.ButtonsShown.Where(b => b.Value == name))
				point = new Vector3(button.Key.center.x, Screen.height - button.Key.center.y, 0f);
		// Nothing is pressed when no source gave a point.
		if (point == null) { Host.Print("[console] nothing to click named " + name); return; }
		Host.SetMouse(point.Value);
		// Fire1 is held through one frame and released through the next, so the press and its
		// release fall in separate frames at the same mouse point.
		Host.SetFire1(true);
		Host.Frame();
		Host.SetFire1(false);
		Host.Frame();
	}

	public static void Key(KeyCode key)
	{
		Host.SetKey(key, true);
		Host.Frame();
		Host.SetKey(key, false);
		Host.Frame();
	}

	private static void SetText(string rest)
	{
		int space = rest.IndexOf(' ');
		// The first word names the object and the rest, spaces included, becomes the text. "text
		// Message" alone sets the text to empty.
		GameObject target = Named(space < 0 ? rest : rest.Substring(0, space));
		string value = space < 0 ? "" : rest.Substring(space + 1);
		// Only a GUIText or a TextMesh is written. An object with neither is left as it is, and no
		// message is printed.
		if (target == null) Host.Print("[console] no object named " + rest);
		else if (target.guiText != null) target.guiText.text = value;
		else if (target.GetComponent<TextMesh>() != null) target.GetComponent<TextMesh>().text = value;
	}

	private static void SetPref(string rest)
	{
		int space = rest.IndexOf(' '), number;
		string key = space < 0 ? rest : rest.Substring(0, space), value = space < 0 ? "" : rest.Substring(space + 1);
		// "pref Bank 500" stores the number 500 with SetInt, while "pref Mode fast" stores the
		// string with SetString.
		if (int.TryParse(value, out number)) PlayerPrefs.SetInt(key, number); else PlayerPrefs.SetString(key, value);
	}

	public static void Show(string name)
	{
		GameObject go = Named(name);
		if (go == null) { Host.Print("[show] " + name + ": not in the scene"); return; }
		Transform t = go.transform;
		// The line starts with the transform, and each component found adds its own part.
		string state = "[show] " + go.name + ": active " + go.activeInHierarchy + ", position " + t.position + ", rotation " + t.eulerAngles + ", scale " + t.localScale;
		TextMesh mesh = go.GetComponent<TextMesh>();
		if (mesh != null) state += ", text \"" + mesh.text + "\"";
		if (go.guiText != null) state += ", text \"" + go.guiText.text + "\"";
		if (go.guiTexture != null) state += ", colour " + go.guiTexture.color + ", texture " + (go.guiTexture.texture != null ? go.guiTexture.texture.name : "none");
		if (go.renderer != null)
			state += ", colour " + go.renderer.material.color + ", texture " + (go.renderer.material.mainTexture != null ? go.renderer.material.mainTexture.name : "none")
				+ ", offset " + go.renderer.material.mainTextureOffset + (go.renderer.enabled ? "" : ", hidden");
		if (go.animation != null) state += ", animation " + go.animation.playing;
		if (go.audio != null) state += ", sound played " + go.audio.timesPlayed + " times";
		Host.Print(state);
	}
}
