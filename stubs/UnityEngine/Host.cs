// Stand-in for the Unity engine's player loop and scene management. The host program builds a scene with
// plain GameObjects, then calls Frame() for each frame: Start, mouse events, Update, Invoke, coroutines,
// LateUpdate, OnGUI, then delayed Destroy, level loads and quit. Callbacks are found by name with
// reflection, as Unity does; an exception in one is printed as "[error] ..." and the loop goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameTime = 1f / 30f;

		private sealed class InvokeEntry
		{
			public MonoBehaviour target;
			public string method;
			public float time, repeatRate;
		}

		private static readonly List<GameObject> objects = new List<GameObject>();
		private static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		private static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		private static GameObject mouseTarget;
		internal static string pendingLevel;
		internal static bool quitRequested;

		public static TextWriter Output = Console.Out;
		public static readonly List<string> Lines = new List<string>();
		public static string[] Levels = new string[0];
		public static Action<string> BuildLevel;
		public static string LevelName { get; private set; }
		public static bool HasQuit { get; private set; }
		public static List<KeyValuePair<Rect, string>> ButtonsShown = new List<KeyValuePair<Rect, string>>();

		public static void Print(string line)
		{
			Lines.Add(line);
			Output.WriteLine(line);
		}

		// A fresh run: no scene, time 0, empty PlayerPrefs, no input, Random seeded.
		public static void Reset(int seed)
		{
			ClearScene();
			Lines.Clear();
			PlayerPrefs.DeleteAll();
			Time.time = 0f;
			Time.frameCount = 0;
			Time.realtimeSinceStartup = 0f;
			Time.timeScale = 1f;
			Input.fire1 = Input.fire1Before = false;
			Input.keys.Clear();
			Input.keysBefore.Clear();
			Input.mousePosition = Vector3.zero;
			GUI.typed = "";
			ButtonsShown.Clear();
			quitRequested = HasQuit = false;
			Seed(seed);
		}

		public static void Seed(int seed) { Random.generator = new System.Random(seed); }

		// Ends the running scene and has the host's builder make the named one.
		public static void Load(string level)
		{
			ClearScene();
			LevelName = level;
			Print("[level] " + level);
			BuildLevel(level);
		}

		private static void ClearScene()
		{
			// Every object goes and no OnDestroy is sent, while Unity keeps objects marked
			// DontDestroyOnLoad.
			foreach (GameObject go in objects.ToList()) DestroyNow(go);
			objects.Clear();
			invokes.Clear();
			destroys.Clear();
			GUI.labelsShown.Clear();
			mouseTarget = null;
			pendingLevel = null;
		}

		// Keeps a GameObject tree out of the running scene, as a template for Instantiate.
		public static void MakePrefab(GameObject root)
		{
			objects.Remove(root);
			foreach (Transform child in root.transform) MakePrefab(child.gameObject);
		}

		// Every GameObject of the running scene, inactive ones too.
		public static GameObject[] SceneObjects() { return objects.Where(go => !go.destroyed).ToArray(); }

		public static void SetMouse(Vector3 position) { Input.mousePosition = position; }
		public static void SetFire1(bool down) { Input.fire1 = down; }

		public static void SetKey(KeyCode key, bool down)
		{
			if (down) Input.keys.Add(key); else Input.keys.Remove(key);
		}

		public static void Type(string text) { GUI.typed += text; }

		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameTime);
			for (int i = 0; i < frames && !HasQuit; i++) Frame();
		}

		public static void Frame()
		{
			Time.frameCount++;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += FrameTime;

			foreach (MonoBehaviour mb in Behaviours())
				if (!mb.started && mb.owner.activeInHierarchy && !mb.destroyed)
				{
					mb.started = true;
					object routine = CallMethod(mb, "Start", null, true);
					if (routine is IEnumerator) StartCoroutine(mb, (IEnumerator)routine);
				}
			SendMouseEvents();
			CallAll("Update");
			RunInvokes();
			RunCoroutines();
			// Bodies move once per frame, after Update, while Unity steps physics on a fixed
			// timestep before Update.
			MoveRigidbodies();
			CallAll("LateUpdate");
			GUI.buttonsDrawn.Clear();
			CallAll("OnGUI");
			ButtonsShown = new List<KeyValuePair<Rect, string>>(GUI.buttonsDrawn);
			RunDestroys();

			Input.fire1Before = Input.fire1;
			Input.keysBefore.Clear();
			Input.keysBefore.UnionWith(Input.keys);
			if (quitRequested && !HasQuit)
			{
				foreach (MonoBehaviour mb in Behaviours()) if (HasMethod(mb, "OnApplicationQuit")) CallMethod(mb, "OnApplicationQuit", null, true);
				HasQuit = true;
				Print("[quit]");
			}
			else if (pendingLevel != null) Load(pendingLevel);
		}

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static List<GameObject> ActiveObjects() { return objects.Where(go => go.activeInHierarchy).ToList(); }

		private static List<MonoBehaviour> Behaviours()
		{
			return ActiveObjects().SelectMany(go => go.components.OfType<MonoBehaviour>()).Where(mb => mb.enabled && !mb.destroyed).ToList();
		}

		private static void CallAll(string method)
		{
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.started && mb.owner.activeInHierarchy && !mb.destroyed && HasMethod(mb, method)) CallMethod(mb, method, null, true);
		}

		// Fire1 going down over a GUI element or, failing that, a collider under the main camera's ray,
		// sends that object OnMouseDown; going up sends the same object OnMouseUp.
		private static void SendMouseEvents()
		{
			if (Input.GetButtonDown("Fire1"))
			{
				mouseTarget = null;
				float topmost = float.NegativeInfinity;
				foreach (GameObject go in ActiveObjects())
					foreach (GUIElement element in go.components.OfType<GUIElement>())
						if (element.enabled && element.HitTest(Input.mousePosition) && go.transform.position.z > topmost)
						{
							mouseTarget = go;
							topmost = go.transform.position.z;
						}
				RaycastHit hit;
				if (mouseTarget == null && Camera.main != null && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
					mouseTarget = hit.collider.gameObject;
				// Only OnMouseDown and OnMouseUp are sent here; Unity also sends OnMouseEnter,
				// OnMouseOver, OnMouseExit, OnMouseDrag and OnMouseUpAsButton.
				if (mouseTarget != null) mouseTarget.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
			}
			if (Input.GetButtonUp("Fire1") && mouseTarget != null)
			{
				GameObject target = mouseTarget;
				mouseTarget = null;
				if (target.activeInHierarchy) target.SendMessage("OnMouseUp", null, SendMessageOptions.DontRequireReceiver);
			}
		}

		private static void MoveRigidbodies()
		{
			foreach (GameObject go in ActiveObjects())
			{
				Rigidbody body = go.rigidbody;
				if (body == null || body.isKinematic) continue;
				// There are no collisions, no drag and no useGravity switch: each non-kinematic
				// body falls under fixed gravity, through any collider, unlike Unity's physics.
				body.velocity = body.velocity + new Vector3(0f, -9.81f * Time.deltaTime, 0f);
				go.transform.position = go.transform.position + body.velocity * Time.deltaTime;
			}
		}

		private static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1)
					.OrderBy(m => m.GetParameters().Length).FirstOrDefault();
			methods[key] = found;
			return found;
		}

		internal static bool HasMethod(object target, string name) { return FindMethod(target.GetType(), name) != null; }

		// Calls a method by name, with the value if it takes one; errors are printed, not thrown.
		internal static object CallMethod(object target, string name, object value, bool quietIfMissing)
		{
			MethodInfo method = FindMethod(target.GetType(), name);
			if (method == null)
			{
				if (!quietIfMissing) Print("[error] " + target.GetType().Name + " has no method " + name);
				return null;
			}
			ParameterInfo[] parameters = method.GetParameters();
			object[] args = new object[parameters.Length];
			if (parameters.Length == 1)
			{
				Type p = parameters[0].ParameterType;
				args[0] = value == null || p.IsInstanceOfType(value) ? value : Convert.ChangeType(value, p);
				if (args[0] == null && p.IsValueType) args[0] = Activator.CreateInstance(p);
			}
			try
			{
				return method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				ReportError(target.GetType().Name + "." + name, e.InnerException);
				return null;
			}
		}

		private static void ReportError(string where, Exception e)
		{
			string at = e.StackTrace == null ? "" : e.StackTrace.Split('\n')[0].Trim();
			Print("[error] " + where + ": " + e.GetType().Name + ": " + e.Message + " " + at);
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float delay, float repeatRate)
		{
			invokes.Add(new InvokeEntry { target = target, method = method, time = Time.time + delay, repeatRate = repeatRate });
		}

		internal static void CancelInvokes(MonoBehaviour target, string method)
		{
			invokes.RemoveAll(e => e.target == (object)target && (method == null || e.method == method));
		}

		internal static bool IsInvoking(MonoBehaviour target, string method)
		{
			return invokes.Any(e => e.target == (object)target && e.method == method);
		}

		private static void RunInvokes()
		{
			foreach (InvokeEntry entry in invokes.OrderBy(e => e.time).ToList())
			{
				if (!invokes.Contains(entry) || entry.time > Time.time + 1e-4f) continue;
				if (entry.target.destroyed) { invokes.Remove(entry); continue; }
				if (entry.repeatRate < 0f) invokes.Remove(entry);
				else entry.time += Math.Max(entry.repeatRate, FrameTime / 2f);
				if (!HasMethod(entry.target, entry.method))
				{
					invokes.Remove(entry);
					Print("[error] Trying to Invoke method: " + entry.target.GetType().Name + "." + entry.method + " couldn't be called.");
					continue;
				}
				CallMethod(entry.target, entry.method, null, false);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { routine = routine };
			if (!owner.owner.activeInHierarchy)
			{
				Print("[error] Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				co.done = true;
				return co;
			}
			Step(owner, co);
			if (!co.done) owner.coroutines.Add(co);
			return co;
		}

		private static void Step(MonoBehaviour owner, Coroutine co)
		{
			try
			{
				if (!co.routine.MoveNext()) { co.done = true; return; }
			}
			catch (Exception e)
			{
				co.done = true;
				ReportError(owner.GetType().Name + " coroutine", e);
				return;
			}
			object yielded = co.routine.Current;
			co.resumeFrame = Time.frameCount + 1;
			co.resumeTime = 0f;
			co.waitingFor = yielded as Coroutine;
			if (yielded is WaitForSeconds) co.resumeTime = Time.time + ((WaitForSeconds)yielded).seconds;
		}

		private static void RunCoroutines()
		{
			// Only enabled behaviours on active objects run, so a disabled behaviour's coroutines
			// pause, and those of a deactivated object resume when it is reactivated; in Unity,
			// disabling leaves them running and deactivating stops them.
			foreach (MonoBehaviour mb in Behaviours())
				foreach (Coroutine co in mb.coroutines.ToList())
				{
					if (co.waitingFor != null && !co.waitingFor.done) continue;
					if (Time.frameCount < co.resumeFrame || Time.time + 1e-4f < co.resumeTime) continue;
					Step(mb, co);
					if (co.done) mb.coroutines.Remove(co);
				}
		}

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		private static void RunDestroys()
		{
			foreach (var due in destroys.Where(d => d.Value <= Time.time + 1e-4f).ToList())
			{
				destroys.Remove(due);
				DestroyNow(due.Key);
			}
		}

		private static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			// A Transform is destroyed with its whole object here, while Unity refuses to destroy
			// a Transform.
			if (go == null && obj is Transform) go = ((Transform)obj).gameObject;
			if (go == null)
			{
				obj.destroyed = true;
				Component c = obj as Component;
				if (c != null) c.owner.components.Remove(c);
				return;
			}
			foreach (Transform child in go.transform) DestroyNow(child.gameObject);
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			// Components are only marked as destroyed; no OnDisable or OnDestroy is called, as
			// Unity would.
			foreach (Component c in go.components) c.destroyed = true;
			invokes.RemoveAll(e => e.target.owner == go);
			go.destroyed = true;
			objects.Remove(go);
		}

		// Unity's serializer gives public string fields "" and public array fields empty arrays.
		internal static void ApplySerializerDefaults(Component c)
		{
			for (Type t = c.GetType(); t != null && t.Assembly != typeof(Host).Assembly; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
				{
					if (f.GetValue(c) != null || f.IsInitOnly) continue;
					if (f.FieldType == typeof(string)) f.SetValue(c, "");
					else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
				}
		}

		// Clones a GameObject tree with its components into the running scene; references inside the
		// tree point at the clones.
		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			Component component = original as Component;
			GameObject source = component != null ? component.gameObject : original as GameObject;
			if (source == null)
				return original is Material ? new Material((Material)original) : original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject clone = CloneTree(source, null, map);
			clone.name = source.name + "(Clone)";
			foreach (var pair in map)
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			if (position.HasValue) clone.transform.position = position.Value;
			if (rotation.HasValue) clone.transform.rotation = rotation.Value;
			return component != null ? map[component] : clone;
		}

		private static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject clone = new GameObject(source.name) { tag = source.tag };
			clone.SetActive(source.activeSelf);
			map[source] = clone;
			map[source.transform] = clone.transform;
			clone.transform.parent = parent;
			// The clone root has no parent, so a source with a parent has its local values become
			// the clone's world ones; Unity keeps the source's world placement.
			clone.transform.localPosition = source.transform.localPosition;
			clone.transform.localRotation = source.transform.localRotation;
			clone.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
				if (!(c is Transform) && !c.destroyed)
				{
					Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
					copy.owner = clone;
					clone.components.Add(copy);
					map[c] = copy;
				}
			foreach (Transform child in source.transform) CloneTree(child.gameObject, clone.transform, map);
			return clone;
		}

		private static void CopyFields(Component source, Component copy, Dictionary<Object, Object> map)
		{
			for (Type t = source.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(copy, CloneValue(f.GetValue(source), map));
			Renderer renderer = copy as Renderer;
			if (renderer != null) renderer.materials = renderer.materials.Select(m => new Material(m)).ToArray();
			Animation animation = copy as Animation;
			if (animation != null)
			{
				Animation from = (Animation)source;
				FieldInfo states = typeof(Animation).GetField("states", BindingFlags.Instance | BindingFlags.NonPublic);
				states.SetValue(copy, ((List<AnimationState>)states.GetValue(from)).Select(s => new AnimationState { name = s.name, clip = s.clip, speed = s.speed }).ToList());
			}
		}

		private static object CloneValue(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			Object mapped;
			if (o != null) return map.TryGetValue(o, out mapped) ? mapped : o;
			Array array = value as Array;
			if (array == null || !typeof(Object).IsAssignableFrom(array.GetType().GetElementType())) return value;
			Array copy = (Array)array.Clone();
			for (int i = 0; i < copy.Length; i++) copy.SetValue(CloneValue(copy.GetValue(i), map), i);
			return copy;
		}
	}
}
