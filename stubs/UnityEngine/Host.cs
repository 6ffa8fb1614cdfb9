// The engine stand-in's host: the one class Unity does not have. It runs frames, scenes and the scripts' lifecycle, and takes the host's input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float due, rate;
		}

		internal class SceneInfo
		{
			public int index;
			public string name;
			public Action build;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<SceneInfo> scenes = new List<SceneInfo>();
		static readonly List<MonoBehaviour> deferred = new List<MonoBehaviour>();
		static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();
		internal static SceneInfo current = new SceneInfo { index = -1, name = "" };
		static SceneInfo pendingScene;
		static AsyncOperation pendingOp;
		static bool building;
		static float fixedTime;

		static readonly List<KeyCode> pendingKeys = new List<KeyCode>();
		static readonly List<Touch> pendingTouches = new List<Touch>();

		public static float frameTime = 0.02f;

		public static void AddScene(int buildIndex, string name, Action build) {
			scenes.RemoveAll(s => s.name == name);
			scenes.Add(new SceneInfo { index = buildIndex, name = name, build = build });
		}

		public static void Reset() {
			foreach (GameObject go in objects)
				foreach (Component c in go.components)
					c.destroyed = go.destroyed = true;
			objects.Clear();
			destroyQueue.Clear();
			invokes.Clear();
			coroutines.Clear();
			scenes.Clear();
			deferred.Clear();
			current = new SceneInfo { index = -1, name = "" };
			pendingScene = null;
			pendingOp = null;
			building = false;
			fixedTime = 0;
			Time.time = Time.unscaledTime = Time.deltaTime = Time.levelLoadTime = 0;
			Time.frameCount = 0;
			Time.timeScale = 1;
			Time.fixedDeltaTime = 0.02f;
			pendingKeys.Clear();
			pendingTouches.Clear();
			ClearFrameInput();
			Input.axes.Clear();
			Input.acceleration = Vector3.zero;
			Event.current = null;
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
			GUI.drawn.Clear();
			AudioListener.volume = 1;
			Physics.Reset();
			PlayerPrefs.Reload();
			Random.Reset();
			// the services' stand-ins start anew too
			GoogleMobileAds.Api.RewardBasedVideoAd.Reset();
			UnityEngine.Advertisements.Advertisement.isInitialized = false;
		}

		// input for the next frame
		public static void PressKey(KeyCode key) { pendingKeys.Add(key); }
		public static void Touch(Vector2 screenPixel, TouchPhase phase, int fingerId = 0) {
			pendingTouches.Add(new Touch { fingerId = fingerId, position = screenPixel, phase = phase, tapCount = 1 });
		}
		// input that stays until changed
		public static void SetAcceleration(Vector3 a) { Input.acceleration = a; }
		public static void SetAxis(string name, float value) { Input.axes[name] = value; }

		public static IList<string> Drawn { get { return GUI.drawn.AsReadOnly(); } }
		public static IEnumerable<GameObject> AllObjects() { return objects.ToArray(); }

		public static void Run(float seconds) {
			for (float t = 0; t < seconds - 1e-4f; t += frameTime)
				Frame();
		}

		public static void Frame() {
			Time.frameCount++;
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.unscaledTime += frameTime;
			foreach (KeyCode k in pendingKeys)
				Input.keysDown.Add(k);
			Input.touchList = pendingTouches.ToArray();
			KeyCode pressed = pendingKeys.FirstOrDefault();
			pendingKeys.Clear();
			pendingTouches.Clear();

			RunStarts();
			fixedTime += Time.deltaTime;
			float delta = Time.deltaTime;
			while (Time.fixedDeltaTime > 0 && fixedTime >= Time.fixedDeltaTime - 1e-5f) {
				fixedTime -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				ForEachBehaviour("FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
			}
			Time.deltaTime = delta;
			ForEachBehaviour("Update");
			RunInvokes();
			RunCoroutines();
			ForEachBehaviour("LateUpdate");
			GUI.drawn.Clear();
			// OnGUI runs once a frame here, with one key-down event or else a repaint event; Unity
			// calls it several times a frame, for layout and for each event as well as repaint.
			Event.current = pressed != KeyCode.None ? new Event { type = EventType.KeyDown, keyCode = pressed } : new Event();
			ForEachBehaviour("OnGUI");
			Event.current = null;
			DestroyDue();
			LoadPendingLevel();
			ClearFrameInput();
		}

		static void DestroyDue() {
			foreach (var d in destroyQueue.Where(d => d.Value <= Time.time).ToList()) {
				destroyQueue.Remove(d);
				DestroyNow(d.Key);
			}
		}

		static void ClearFrameInput() {
			Input.keysDown.Clear();
			Input.touchList = new Touch[0];
		}

		public static void Quit() {
			// Only OnApplicationQuit runs before the prefs are saved; objects are not destroyed,
			// so no OnDisable or OnDestroy follows, unlike a quit in Unity.
			foreach (MonoBehaviour mb in Behaviours())
				Call(mb, "OnApplicationQuit");
			PlayerPrefs.Save();
		}

		// ---- scenes

		internal static SceneInfo SceneAt(int index) {
			SceneInfo s = scenes.FirstOrDefault(x => x.index == index);
			if (s == null)
				scenes.Add(s = new SceneInfo { index = index, name = "Scene" + index });
			return s;
		}

		internal static SceneInfo SceneNamed(string name) {
			SceneInfo s = scenes.FirstOrDefault(x => x.name == name);
			if (s == null)
				scenes.Add(s = new SceneInfo { index = Math.Max(14, scenes.Max(x => (int?)x.index + 1) ?? 0), name = name });
			return s;
		}

		internal static AsyncOperation RequestLevel(SceneInfo scene, AsyncOperation op) {
			pendingScene = scene;
			pendingOp = op;
			return op;
		}

		static void LoadPendingLevel() {
			if (pendingScene == null)
				return;
			// An async load waits ten frames, its progress rising 0.09 a frame up to 0.9, before
			// the scene is built; Unity's wait depends on the scene's data.
			if (pendingOp != null && pendingOp.framesLeft-- > 0) {
				pendingOp.progress = Math.Min(0.9f, pendingOp.progress + 0.09f);
				return;
			}
			SceneInfo scene = pendingScene;
			AsyncOperation op = pendingOp;
			pendingScene = null;
			pendingOp = null;
			foreach (GameObject go in objects.ToList())
				if (go.transform.parent == null && !go.keep)
					DestroyNow(go);
			current = scene;
			Time.levelLoadTime = Time.time;
			Build(scene.build);
			if (op != null) {
				op.progress = 1;
				op.isDone = true;
			}
			foreach (MonoBehaviour mb in Behaviours())
				Call(mb, "OnLevelWasLoaded", scene.index);
			DestroyDue();
		}

		// builds objects as a scene file does: Awake and OnEnable come once all are in place
		static void Build(Action build) {
			bool wasBuilding = building;
			building = true;
			try {
				if (build != null)
					build();
			} catch (Exception e) {
				Debug.LogException(e);
			}
			building = wasBuilding;
			if (building)
				return;
			List<MonoBehaviour> list = deferred.ToList();
			deferred.Clear();
			foreach (MonoBehaviour mb in list)
				if (!mb.destroyed && !mb.awoken && mb.gameObject.activeInHierarchy)
					Awake(mb);
		}

		// ---- lifecycle

		internal static void Added(Component c) {
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null)
				return;
			if (building)
				deferred.Add(mb);
			else if (mb.gameObject.activeInHierarchy)
				Awake(mb);
		}

		static void Awake(MonoBehaviour mb) {
			mb.awoken = true;
			Call(mb, "Awake");
			if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy)
				Enable(mb);
		}

		static void Enable(MonoBehaviour mb) {
			mb.onEnableCalled = true;
			Call(mb, "OnEnable");
		}

		static void Disable(MonoBehaviour mb) {
			if (!mb.onEnableCalled)
				return;
			mb.onEnableCalled = false;
			Call(mb, "OnDisable");
		}

		internal static void EnabledChanged(Behaviour b) {
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null || !mb.awoken || !mb.gameObject.activeInHierarchy)
				return;
			if (mb.enabled)
				Enable(mb);
			else
				Disable(mb);
		}

		static List<GameObject> Tree(GameObject root) {
			var list = new List<GameObject> { root };
			for (int i = 0; i < list.Count; i++)
				foreach (Transform child in list[i].transform.children)
					list.Add(child.gameObject);
			return list;
		}

		internal static void ChangeActive(GameObject root, Action change) {
			var before = Tree(root).Select(go => new KeyValuePair<GameObject, bool>(go, go.activeInHierarchy)).ToList();
			change();
			if (building)
				return;
			foreach (var p in before) {
				GameObject go = p.Key;
				bool now = go.activeInHierarchy;
				if (now && !p.Value) {
					foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
						if (!mb.awoken)
							Awake(mb);
						else if (mb.enabled)
							Enable(mb);
				} else if (!now && p.Value) {
					foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList()) {
						if (mb.enabled)
							Disable(mb);
						Stop(mb);
					}
				}
			}
		}

		static void Stop(MonoBehaviour mb) {
			coroutines.RemoveAll(c => c.owner == (object)mb);
			invokes.RemoveAll(i => i.owner == (object)mb);
		}

		internal static void DestroyNow(Object obj) {
			if (!obj)
				return;
			GameObject go = obj as GameObject;
			Component comp = obj as Component;
			if (go != null) {
				List<GameObject> tree = Tree(go);
				foreach (GameObject g in tree)
					foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
						if (g.activeInHierarchy && mb.enabled)
							Disable(mb);
				foreach (GameObject g in tree) {
					foreach (Component c in g.components.ToList()) {
						if (c is MonoBehaviour && ((MonoBehaviour)c).awoken)
							Call((MonoBehaviour)c, "OnDestroy");
						if (c is MonoBehaviour)
							Stop((MonoBehaviour)c);
						c.destroyed = true;
					}
					g.destroyed = true;
					objects.Remove(g);
				}
				if (go.transform.parent != null)
					go.transform.parent.children.Remove(go.transform);
			} else if (comp != null && !(comp is Transform)) {
				MonoBehaviour mb = comp as MonoBehaviour;
				if (mb != null) {
					if (mb.gameObject.activeInHierarchy && mb.enabled)
						Disable(mb);
					if (mb.awoken)
						Call(mb, "OnDestroy");
					Stop(mb);
				}
				comp.destroyed = true;
				comp.gameObject.components.Remove(comp);
			} else if (comp == null) {
				obj.destroyed = true;
			}
		}

		static IEnumerable<MonoBehaviour> Behaviours() {
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					list.AddRange(go.components.OfType<MonoBehaviour>());
			return list;
		}

		static void RunStarts() {
			foreach (MonoBehaviour mb in Behaviours())
				if (!mb.started && mb.awoken && mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) {
					mb.started = true;
					Call(mb, "Start");
				}
		}

		static void ForEachBehaviour(string method) {
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.started && mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy)
					Call(mb, method);
		}

		// ---- calls by name

		internal static MethodInfo FindMethod(Type type, string name, object arg) {
			string key = type.FullName + "." + name + (arg == null ? "" : "/" + arg.GetType().Name);
			MethodInfo found;
			if (methodCache.TryGetValue(key, out found))
				return found;
			for (Type t = type; t != null && found == null; t = t.BaseType) {
				var methods = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && !m.IsGenericMethod).ToList();
				if (arg != null)
					found = methods.FirstOrDefault(m => m.GetParameters().Length == 1 && Fits(m.GetParameters()[0].ParameterType, arg));
				found = found ?? methods.FirstOrDefault(m => m.GetParameters().Length == 0);
			}
			methodCache[key] = found;
			return found;
		}

		static bool Fits(Type type, object arg) {
			return type.IsInstanceOfType(arg) || arg is IConvertible && (type.IsPrimitive || type.IsEnum) && arg.GetType().IsPrimitive;
		}

		static void Call(MonoBehaviour mb, string method, object arg = null) {
			MethodInfo m = FindMethod(mb.GetType(), method, arg);
			if (m != null)
				Invoke(mb, m, arg);
		}

		static void Invoke(MonoBehaviour mb, MethodInfo m, object arg) {
			try {
				ParameterInfo[] ps = m.GetParameters();
				Type type = ps.Length == 0 ? null : ps[0].ParameterType;
				object result = m.Invoke(mb, type == null ? null
					: new[] { type.IsInstanceOfType(arg) ? arg : type.IsEnum ? Enum.ToObject(type, arg) : Convert.ChangeType(arg, type) });
				IEnumerator routine = result as IEnumerator;
				if (routine != null)
					StartCoroutine(mb, routine);
			} catch (TargetInvocationException e) {
				Debug.LogException(e.InnerException);
			}
		}

		internal static void Message(IEnumerable<GameObject> targets, string method, object arg, SendMessageOptions options) {
			bool received = false;
			foreach (GameObject go in targets.ToList())
				if (go.activeInHierarchy)
					foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList()) {
						MethodInfo m = FindMethod(mb.GetType(), method, arg);
						if (m != null && !mb.destroyed) {
							received = true;
							Invoke(mb, m, arg);
						}
					}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + method + " has no receiver!");
		}

		static void RunInvokes() {
			foreach (Invocation inv in invokes.ToList()) {
				if (!invokes.Contains(inv) || inv.due > Time.time)
					continue;
				if (!inv.owner || !inv.owner.gameObject.activeInHierarchy) {
					invokes.Remove(inv);
					continue;
				}
				if (inv.rate > 0)
					inv.due += inv.rate;
				else
					invokes.Remove(inv);
				MethodInfo m = FindMethod(inv.owner.GetType(), inv.method, null);
				if (m != null)
					Invoke(inv.owner, m, null);
				else
					Debug.LogError("Trying to Invoke method: " + inv.owner.GetType().Name + "." + inv.method + " couldn't be called.");
			}
		}

		// ---- coroutines

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine) {
			if (!owner.gameObject.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = owner };
			c.stack.Push(routine);
			Step(c);
			if (!c.done)
				coroutines.Add(c);
			return c;
		}

		static void Step(Coroutine c) {
			c.waitFor = null;
			while (c.stack.Count > 0) {
				IEnumerator top = c.stack.Peek();
				bool more;
				try {
					more = top.MoveNext();
				} catch (Exception e) {
					Debug.LogException(e);
					break;
				}
				if (!more) {
					c.stack.Pop();
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator) {
					c.stack.Push((IEnumerator)y);
					continue;
				}
				if (y is WaitForSeconds)
					c.resumeAt = Time.time + ((WaitForSeconds)y).seconds;
				c.waitFor = y;
				c.started = Time.frameCount;
				return;
			}
			c.done = true;
		}

		static void RunCoroutines() {
			foreach (Coroutine c in coroutines.ToList()) {
				if (!coroutines.Contains(c) || c.started == Time.frameCount)
					continue;
				if (!c.owner || !c.owner.gameObject.activeInHierarchy) {
					coroutines.Remove(c);
					continue;
				}
				object w = c.waitFor;
				bool ready = w is WaitForSeconds ? Time.time >= c.resumeAt
					: w is Coroutine ? ((Coroutine)w).done
					: w is AsyncOperation ? ((AsyncOperation)w).isDone : true;
				if (!ready)
					continue;
				Step(c);
				if (c.done)
					coroutines.Remove(c);
			}
		}

		// ---- Instantiate

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation) {
			GameObject go = original as GameObject ?? (original as Component)?.gameObject;
			if (go == null)
				return original.Copy();
			var map = new Dictionary<Object, Object>();
			GameObject clone = null;
			Build(() => {
				clone = CloneTree(go, map);
				foreach (var p in map.ToList())
					if (p.Key is Component && !(p.Key is Transform))
						CopyFields(p.Key, p.Value, map);
				clone.name = go.name + "(Clone)";
				clone.transform.SetParent(null, false);
				if (position.HasValue)
					clone.transform.position = position.Value;
				if (rotation.HasValue)
					clone.transform.rotation = rotation.Value;
			});
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map) {
			GameObject dst = new GameObject(src.name) { tag = src.tag, layer = src.layer };
			dst.activeSelfValue = src.activeSelfValue;
			if (src.transform is RectTransform)
				dst.AddComponent(src.transform.GetType());
			Transform s = src.transform, d = dst.transform;
			d.localPosition = s.localPosition;
			d.localRotation = s.localRotation;
			d.localScale = s.localScale;
			map[src] = dst;
			map[s] = d;
			foreach (Component c in src.components.Skip(1))
				map[c] = dst.AddComponent(c.GetType());
			foreach (Transform child in s.children)
				CloneTree(child.gameObject, map).transform.SetParent(d, false);
			return dst;
		}

		static void CopyFields(Object src, Object dst, Dictionary<Object, Object> map) {
			if (src is Behaviour)
				((Behaviour)dst).enabledValue = ((Behaviour)src).enabledValue;
			// Every instance field is copied, private and non-serialized ones too, and references
			// into the copied tree point at their copies; Unity's Instantiate copies only
			// serialized fields.
			for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(dst, Remap(f.GetValue(src), map));
		}

		static object Remap(object v, Dictionary<Object, Object> map) {
			Object o = v as Object;
			if ((object)o != null)
				return map.ContainsKey(o) ? map[o] : v;
			Array a = v as Array;
			if (a != null) {
				Array copy = (Array)a.Clone();
				for (int i = 0; i < a.Length; i++)
					copy.SetValue(Remap(a.GetValue(i), map), i);
				return copy;
			}
			IList list = v as IList;
			if (list != null && v.GetType().IsGenericType) {
				IList copy = (IList)Activator.CreateInstance(v.GetType());
				foreach (object x in list)
					copy.Add(Remap(x, map));
				return copy;
			}
			return v;
		}
	}
}
