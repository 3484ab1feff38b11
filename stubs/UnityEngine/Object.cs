// Stand-in for the Unity engine's object model: Object (Unity's null), Component, Behaviour, MonoBehaviour, coroutines.
using System;
using System.Collections;
using System.Linq;

namespace UnityEngine {
	public class Object {
		internal bool _destroyed;
		internal string _name;
		Object Named => this is Component c ? c._go : this;

		public string name {
			get { return Named._name; }
			set { Named._name = value; }
		}

		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o._destroyed;
		public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => base.Equals(o);
		public override int GetHashCode() => base.GetHashCode();

		public static void Destroy(Object obj) => Engine.Destroy(obj, false);
		public static void DestroyImmediate(Object obj) => Engine.Destroy(obj, true);

		public static void DontDestroyOnLoad(Object target) {
			if (target is Component c) target = c._go;
			if (target is GameObject g) g._keep = true;
		}

		/// <summary>
		/// Casts to GameObject, so passing any other Object throws InvalidCastException, whereas
		/// Unity also clones components and other assets.
		/// </summary>
		public static Object Instantiate(Object original) => Engine.Clone((GameObject)original);

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
			Engine.Clone((GameObject)original, t => { t.localPosition = position; t.localRotation = rotation; });

		public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

		public static T[] FindObjectsOfType<T>() where T : Object => Engine.Objects.Where(g => g.activeInHierarchy)
			.SelectMany(g => g._comps.Prepend<Object>(g)).OfType<T>().ToArray();
	}

	public class Component : Object {
		internal GameObject _go;
		public GameObject gameObject => _go;
		public Transform transform => _go.transform;
		public Collider collider => GetComponent<Collider>();
		public Renderer renderer => GetComponent<Renderer>();
		public T GetComponent<T>() where T : Component => _go.GetComponent<T>();
	}

	public class Behaviour : Component {
		internal bool _enabled = true;

		public bool enabled {
			get { return _enabled; }
			set { _enabled = value; if (this is MonoBehaviour b) Engine.Sync(b); }
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool _awoken, _started, _live;

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.Begin(this, routine, null);

		public Coroutine StartCoroutine(string methodName, object value = null) =>
			Engine.Begin(this, (IEnumerator)Engine.Call(this, methodName, value), methodName);

		public void StopCoroutine(string methodName) => Engine.Stop(c => c._owner == this && c._name == methodName);

		public void Invoke(string methodName, float time) => Engine.Invokes.Add((this, methodName, Time.time + time));

		public void CancelInvoke(string methodName) => Engine.Invokes.RemoveAll(i => i.b == this && i.name == methodName);
	}

	public sealed class Coroutine {
		internal MonoBehaviour _owner;
		internal IEnumerator _body;
		internal string _name;
		internal object _wait;
		internal int _frame;
		internal float _until;
		internal bool _done;

		internal bool Ready => _wait switch {
			WaitForSeconds => Time.time >= _until,
			Coroutine c => c._done,
			AsyncOperation op => op.isDone,
			_ => Engine.Frame > _frame
		};

		internal void Advance() {
			if (_done) return;
			if (!_body.MoveNext()) {
				Engine.Stop(c => c == this);
				foreach (var w in Engine.Routines.Where(r => r._wait == this).ToArray()) w.Advance();
				return;
			}
			_wait = _body.Current;
			_frame = Engine.Frame;
			if (_wait is WaitForSeconds s) _until = Time.time + s._seconds;
		}
	}

	public sealed class WaitForSeconds {
		internal float _seconds;
		public WaitForSeconds(float seconds) { _seconds = seconds; }
	}

	public class AsyncOperation {
		public bool isDone { get; internal set; }
	}

	public sealed class HideInInspector : Attribute { }

	public sealed class SerializeField : Attribute { }
}
