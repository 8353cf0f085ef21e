using System;
using UnityEngine;

// The scenes, built in code as the editor would have them, and the small pieces they are made of.
// A level's builder creates every object that the game's code finds by name or tag or takes in a field.
public static partial class Scenes
{
	public static readonly string[] Levels =
	{
		"AllTablesPCMac", "Table4", "Table13", "Blackjack", "Pairs", "Fours", "Winner", "Millions", "Scoring", "Register", "CardBrain",
	};

	public static void Build(string level)
	{
		switch (level)
		{
			case "AllTablesPCMac": BuildMenu(); break;
			case "Table4": case "Table13": HoldemTable(level); break;
			case "Blackjack": BuildBlackjack(); break;
			case "Pairs": BuildPairs(); break;
			case "Fours": BuildFours(); break;
			case "Winner": BuildWinner(); break;
			case "Millions": BuildMillions(); break;
			case "Scoring": BuildScoring(); break;
			case "Register": BuildRegister(); break;
			case "CardBrain": BuildCardBrain(); break;
			default: Host.Print("[error] no level named " + level); break;
		}
	}

	// A plain object at a world position, under a parent if one is given.
	public static GameObject Make(string name, Vector3 position, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.position = position;
		return go;
	}

	public static T Make<T>(string name, Vector3 position, GameObject parent = null) where T : Component
	{
		return Make(name, position, parent).AddComponent<T>();
	}

	// Something seen and clickable in the world: a Renderer and a Collider as large as its scale.
	public static GameObject Solid(string name, Vector3 position, Vector3 scale, GameObject parent = null)
	{
		GameObject go = Make(name, position, parent);
		go.transform.localScale = scale;
		go.AddComponent<Renderer>();
		go.AddComponent<Collider>();
		return go;
	}

	public static TextMesh Text(string name, Vector3 position, GameObject parent = null)
	{
		return Make<TextMesh>(name, position, parent);
	}

	public static GUIText GuiText(string name)
	{
		return Make<GUIText>(name, Vector3.zero);
	}

	// A screen button or picture: a GUITexture over the given screen pixels (origin bottom left).
	public static GUITexture Picture(string name, float x, float y, float width, float height)
	{
		GUITexture picture = Make<GUITexture>(name, Vector3.zero);
		picture.pixelInset = new Rect(x, y, width, height);
		picture.texture = (Texture)Resources.Load(name);
		return picture;
	}

	public static AudioSource Sound(string name)
	{
		return Make<AudioSource>(name, Vector3.zero);
	}

	// Keeps a built tree out of the scene, as a template for Instantiate.
	public static GameObject Prefab(GameObject root)
	{
		Host.MakePrefab(root);
		return root;
	}

	// A playing card where it lands when dealt, with its face, back and shadow.
	public static PlayingCard Card(string name, Vector3 position, GameObject parent = null, string tag = "Untagged")
	{
		GameObject card = Solid(name, position, new Vector3(2.5f, 3.5f, 0.1f), parent);
		card.tag = tag;
		Solid("CardItself", position, Vector3.one, card).GetComponent<Collider>().enabled = false;
		Solid("CardBack", position, Vector3.one, card).GetComponent<Collider>().enabled = false;
		Make("Quad", position, card).AddComponent<Renderer>();
		return card.AddComponent<PlayingCard>();
	}

	// The chip that ChipStack copies for each chip it shows.
	public static GameObject ChipPrefab()
	{
		GameObject chip = Solid("Chip", Vector3.zero, new Vector3(1f, 0.2f, 1f));
		chip.AddComponent<Rigidbody>().isKinematic = true;
		return Prefab(chip);
	}

	// A ChipStack on its own object, showing chips made from the chip prefab.
	public static ChipStack Stack(string name, Vector3 position, GameObject chip, GameObject parent = null)
	{
		ChipStack stack = Make<ChipStack>(name, position, parent);
		stack.chipPrefab = chip;
		return stack;
	}
}
