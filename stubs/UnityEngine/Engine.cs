// Stand-in for the Unity player loop; Step, Run and Reset are the host's API (frames, messages, coroutines, invokes, destroys, level loads).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal static readonly List<GameObject> Objects = new List<GameObject>();
		internal static readonly List<Coroutine> Routines = new List<Coroutine>();
		internal static readonly List<(MonoBehaviour b, string name, float due)> Invokes = new List<(MonoBehaviour, string, float)>();
		internal static readonly Stopwatch Clock = Stopwatch.StartNew();
		internal static int Frame;
		static readonly List<Object> _doomed = new List<Object>();
		static readonly Dictionary<(Type, string), MethodInfo> _methods = new Dictionary<(Type, string), MethodInfo>();
		static double _time;
		static string _level;
		static AsyncOperation _loading;

		public static void Step(float deltaTime) {
			Frame++;
			Time.unscaledDeltaTime = deltaTime;
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time = (float)(_time += Time.deltaTime);
			if (_loading != null) {
				var op = _loading;
				_loading = null;
				foreach (var g in Objects.Where(g => g.transform._parent == null && !g._keep).ToArray()) Kill(g);
				Application.loadedLevelName = _level;
				op.isDone = true;
			}
			var all = Objects.SelectMany(g => g._comps.OfType<MonoBehaviour>()).ToArray();
			foreach (var b in all) if (b._live && !b._started) { b._started = true; Send(b, "Start"); }
			foreach (var b in all) if (b._live && b._started) Send(b, "Update");
			foreach (var c in Routines.ToArray()) if (c.Ready) c.Advance();
			foreach (var i in Invokes.ToArray()) if (i.due <= Time.time && Invokes.Remove(i)) Call(i.b, i.name);
			foreach (var b in all) if (b._live && b._started) Send(b, "LateUpdate");
			while (_doomed.Count > 0) {
				var doomed = _doomed.ToArray();
				_doomed.Clear();
				foreach (var o in doomed) Kill(o);
			}
		}

		public static void Run(float seconds) {
			for (int n = (int)Math.Ceiling(seconds * 30 - 1e-3); n > 0; n--) Step(1f / 30);
		}

		public static void Reset() {
			foreach (var b in Objects.SelectMany(g => g._comps.OfType<MonoBehaviour>()).Where(b => b._live).ToArray()) Send(b, "OnApplicationQuit");
			foreach (var g in Objects) {
				g._destroyed = true;
				g._comps.ForEach(c => c._destroyed = true);
			}
			Objects.Clear();
			Routines.Clear();
			Invokes.Clear();
			_doomed.Clear();
			_loading = null;
			Application.loadedLevelName = "";
			Frame = 0;
			Time.time = Time.deltaTime = Time.unscaledDeltaTime = 0;
			_time = 0;
			Time.timeScale = 1;
			Clock.Restart();
			// Saved preferences are wiped on every Reset, where Unity's PlayerPrefs persist
			// between runs.
			PlayerPrefs._prefs.Clear();
			Resources._cache.Clear();
			// The screen goes back to a fixed 1024 by 768 at 132 dpi, where Unity reports the real
			// display.
			Screen.SetResolution(1024, 768, true);
			Screen.dpi = 132;
		}

		internal static Component Attach(GameObject g, Component c) {
			c._go = g;
			g._comps.Add(c);
			return c;
		}

		internal static void Sync(MonoBehaviour b) {
			if (b._destroyed) return;
			if (!b._go.activeInHierarchy) Stop(c => c._owner == b);
			else if (!b._awoken) {
				b._awoken = true;
				Send(b, "Awake");
			}
			bool live = b._enabled && b._go.activeInHierarchy;
			if (live == b._live || b._destroyed) return;
			b._live = live;
			Send(b, live ? "OnEnable" : "OnDisable");
		}

		internal static void SyncTree(GameObject g) {
			foreach (var b in g._comps.OfType<MonoBehaviour>().ToArray()) Sync(b);
			foreach (var c in g.transform._children.ToArray()) SyncTree(c._go);
		}

		internal static object Call(MonoBehaviour b, string name, object arg = null) {
			var t = b.GetType();
			if (!_methods.TryGetValue((t, name), out var m)) {
				for (var s = t; m == null && s != typeof(MonoBehaviour); s = s.BaseType)
					m = s.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				_methods[(t, name)] = m;
			}
			if (m == null) return null;
			return m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
		}

		static void Send(MonoBehaviour b, string message) {
			if (Call(b, message) is IEnumerator e) Begin(b, e, null);
		}

		internal static Coroutine Begin(MonoBehaviour b, IEnumerator routine, string name) {
			if (!b._go.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the the game object '" + b.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { _owner = b, _body = routine, _name = name };
			Routines.Add(c);
			c.Advance();
			return c;
		}

		internal static void Stop(Func<Coroutine, bool> which) {
			foreach (var c in Routines.Where(which).ToArray()) {
				c._done = true;
				Routines.Remove(c);
			}
		}

		internal static AsyncOperation LoadLevel(string name) {
			_level = name;
			return _loading = new AsyncOperation();
		}

		internal static void Destroy(Object o, bool now) {
			if (!o) return;
			if (now) Kill(o);
			else _doomed.Add(o);
		}

		static void Kill(Object o) {
			if (!o) return;
			if (o is Component c) {
				if (c is MonoBehaviour b) {
					if (b._live) {
						b._live = false;
						Send(b, "OnDisable");
					}
					if (b._awoken) Send(b, "OnDestroy");
					Stop(r => r._owner == b);
					Invokes.RemoveAll(i => i.b == b);
				}
				c._go._comps.Remove(c);
				c._destroyed = true;
				return;
			}
			var g = (GameObject)o;
			foreach (var t in g.transform._children.ToArray()) Kill(t._go);
			foreach (var k in g._comps.Where(k => !(k is Transform)).ToArray()) Kill(k);
			g.transform.SetParent(null);
			g.transform._destroyed = g._destroyed = true;
			Objects.Remove(g);
		}

		internal static GameObject Clone(GameObject original, Action<Transform> place = null) {
			var map = new Dictionary<Object, Object>();
			var root = Copy(original, null, map);
			root._name = original._name + "(Clone)";
			place?.Invoke(root.transform);
			foreach (var (s, d) in map.Where(p => !(p.Key is Transform || p.Key is GameObject)).ToArray()) {
				CopyFields(s, d, map);
				if (s is Behaviour sb) ((Behaviour)d)._enabled = sb._enabled;
			}
			SyncTree(root);
			return root;
		}

		static GameObject Copy(GameObject s, Transform parent, Dictionary<Object, Object> map) {
			var g = new GameObject(s._name) { _active = s._active, layer = s.layer, tag = s.tag };
			var t = g.transform;
			map[s] = g;
			map[s.transform] = t;
			t.SetParent(parent);
			t.localPosition = s.transform.localPosition;
			t.localRotation = s.transform.localRotation;
			t.localScale = s.transform.localScale;
			foreach (var c in s._comps.Where(c => !(c is Transform))) map[c] = Attach(g, (Component)Activator.CreateInstance(c.GetType(), true));
			foreach (var c in s.transform._children) Copy(c._go, t, map);
			return g;
		}

		internal static IEnumerable<FieldInfo> Fields(Type t) {
			for (; t != null; t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && Kept(f.FieldType)) yield return f;
		}

		/// <summary>
		/// Nested arrays and lists such as List&lt;List&lt;int&gt;&gt; are kept and copied here,
		/// where Unity's serializer skips them, so Unity's Instantiate does not copy them.
		/// </summary>
		static bool Kept(Type t) => t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || (t.IsArray ? Kept(t.GetElementType())
			: t.IsGenericType ? t.GetGenericTypeDefinition() == typeof(List<>) && Kept(t.GetGenericArguments()[0])
			: t.IsDefined(typeof(SerializableAttribute), false) && !t.FullName.StartsWith("System."));

		static object CopyFields(object s, object d, Dictionary<Object, Object> map) {
			foreach (var f in Fields(s.GetType())) f.SetValue(d, Dup(f.GetValue(s), map));
			return d;
		}

		static object Dup(object v, Dictionary<Object, Object> map) {
			switch (v) {
				// A null field stays null in the copy, where Unity's serializer fills a null field
				// of a Serializable class with a new instance when it clones.
				case null: case string: case ValueType: return v;
				case Object o: return map.TryGetValue(o, out var m) ? m : o;
				case Array a:
					var r = (Array)a.Clone();
					for (int i = 0; i < r.Length; i++) r.SetValue(Dup(a.GetValue(i), map), i);
					return r;
				case IList l:
					var n = (IList)Activator.CreateInstance(v.GetType());
					foreach (var e in l) n.Add(Dup(e, map));
					return n;
				default: return CopyFields(v, Activator.CreateInstance(v.GetType(), true), map);
			}
		}
	}
}
