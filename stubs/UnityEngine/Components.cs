// Stand-in for the Unity engine's built-in components and assets (Renderer, Material, TextMesh, GUIText,
// GUITexture, Collider, Rigidbody, AudioSource, Animation, Camera ...). Nothing is drawn or played: each
// keeps its state, and text shown to the player is printed as "[text] <object>: <text>".
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class TextAsset : Object
	{
		public string text = "";
	}

	public class GUISkin : Object
	{
	}

	public class AnimationClip : Object
	{
	}

	public class Material : Object
	{
		private readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		private readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public Texture mainTexture;

		public Material() { name = "Default-Material"; }

		public Material(Material source)
		{
			name = source.name;
			mainTexture = source.mainTexture;
			foreach (var kv in source.floats) floats[kv.Key] = kv.Value;
			foreach (var kv in source.colors) colors[kv.Key] = kv.Value;
			foreach (var kv in source.offsets) offsets[kv.Key] = kv.Value;
		}

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }

		public void SetFloat(string property, float value) { floats[property] = value; }
		public void SetColor(string property, Color value) { colors[property] = value; }
		public Color GetColor(string property) { Color c; return colors.TryGetValue(property, out c) ? c : Color.white; }
		public void SetTextureOffset(string property, Vector2 offset) { offsets[property] = offset; }
		public Vector2 GetTextureOffset(string property) { Vector2 v; return offsets.TryGetValue(property, out v) ? v : Vector2.zero; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		private Material[] materialList = { new Material() };

		/// <summary>
		/// Gives back the stored entry itself; Unity's getter first makes a copy for this renderer,
		/// so here edits reach every renderer holding the same material.
		/// </summary>
		public Material material { get { return materialList[0]; } set { materialList[0] = value; } }
		/// <summary>
		/// Hands out the stored array itself, not the copy Unity returns.
		/// </summary>
		public Material[] materials { get { return materialList; } set { materialList = value; } }
	}

	public class TextMesh : Component
	{
		// Text the player sees: each change is printed as "[text] <object>: <text>".
		internal static string Shown(Component where, string before, string value)
		{
			string next = value ?? "";
			if (next != before) Host.Print("[text] " + where.name + ": " + next);
			return next;
		}

		private string shownText = "";

		public string text
		{
			get { return shownText; }
			set { shownText = Shown(this, shownText, value); }
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;

		// The box around the object: centred at its position, as large as its scale.
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1f;
		public int timesPlayed;

		public void Play() { timesPlayed++; }
	}

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float speed = 1f;
	}

	public class Animation : Behaviour, IEnumerable
	{
		private readonly List<AnimationState> states = new List<AnimationState>();
		public AnimationClip clip;
		public string playing = "";

		public AnimationState this[string name]
		{
			get
			{
				foreach (AnimationState s in states)
					if (s.name == name) return s;
				return null;
			}
		}

		public void AddClip(AnimationClip newClip, string newName)
		{
			newClip.name = newName;
			states.Add(new AnimationState { name = newName, clip = newClip });
			if (clip == null) clip = newClip;
		}

		public bool Play(string animationName)
		{
			if (this[animationName] == null) return false;
			playing = animationName;
			return true;
		}

		/// <summary>
		/// Switches at once with no blend, while Unity fades over time.
		/// </summary>
		public void CrossFade(string animationName) { Play(animationName); }

		public IEnumerator GetEnumerator() { return new List<AnimationState>(states).GetEnumerator(); }
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			// Any camera counts here, while Unity picks an enabled one tagged MainCamera.
			get { return (Camera)FindObjectOfType(typeof(Camera)); }
		}

		// A ray from the screen point, in front of the camera, along +z.
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(new Vector3(position.x, position.y, transform.position.z), Vector3.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			return new Vector3(position.x, position.y, position.z - transform.position.z);
		}
	}

	public class GUIElement : Behaviour
	{
		/// <summary>
		/// A GUIText is never hit here, while Unity tests the screen area of its text.
		/// </summary>
		public virtual bool HitTest(Vector3 screenPosition) { return false; }
	}

	public class GUIText : GUIElement
	{
		private string shownText = "";

		public string text
		{
			get { return shownText; }
			set { shownText = TextMesh.Shown(this, shownText, value); }
		}
	}

	public class GUITexture : GUIElement
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
		public Texture texture;

		// The inset is placed at the object's position in viewport units (0..1 across the screen), as in Unity.
		public override bool HitTest(Vector3 screenPosition)
		{
			Vector3 at = transform.position;
			return pixelInset.Contains(new Vector3(screenPosition.x - at.x * Screen.width, screenPosition.y - at.y * Screen.height, 0f));
		}
	}
}
