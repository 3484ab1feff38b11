// Stand-in for Unity's GameObject and Transform: components, activity, the hierarchy and local/world transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public sealed class GameObject : Object {
		internal readonly List<Component> _comps = new List<Component>();
		internal bool _active = true, _keep, _asset;
		public int layer;
		/// <summary>
		/// Any string can be set as the tag here, where Unity throws for a tag that is not defined.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name) : this(name, false) { }

		internal GameObject(string name, bool asset) {
			_name = name;
			_asset = asset;
			transform = (Transform)Engine.Attach(this, new Transform());
			if (!asset) Engine.Objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => _active;
		internal bool activeInHierarchy => _active && !_asset && !_destroyed && (transform._parent == null || transform._parent._go.activeInHierarchy);

		public void SetActive(bool value) {
			if (_active == value) return;
			_active = value;
			Engine.SyncTree(this);
		}

		/// <summary>
		/// T must be a Component here, so an interface cannot be looked up this way, as Unity's
		/// GetComponent&lt;T&gt; allows.
		/// </summary>
		public T GetComponent<T>() where T : Component => _comps.OfType<T>().FirstOrDefault();
		internal Component GetComponent(Type type) => _comps.FirstOrDefault(type.IsInstanceOfType);
		public T[] GetComponents<T>() where T : Component => _comps.OfType<T>().ToArray();
		public T GetComponentInChildren<T>() where T : Component => GetComponentsInChildren<T>().FirstOrDefault();

		public T[] GetComponentsInChildren<T>() where T : Component {
			var found = new List<T>();
			Collect(this, found);
			return found.ToArray();
		}

		static void Collect<T>(GameObject g, List<T> found) {
			if (!g._active) return;
			found.AddRange(g._comps.OfType<T>());
			foreach (var c in g.transform._children) Collect(c._go, found);
		}

		public T AddComponent<T>() where T : Component {
			var c = Engine.Attach(this, (Component)Activator.CreateInstance(typeof(T), true));
			if (c is MonoBehaviour b) Engine.Sync(b);
			return (T)c;
		}

		public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(g => g.activeInHierarchy && g._name == name);
	}

	public class Transform : Component, IEnumerable {
		internal Transform _parent;
		internal readonly List<Transform> _children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return _parent; }
			set {
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				SetParent(value);
				position = p;
				rotation = r;
				localScale = Vector3.Scale(s, value == null ? Vector3.one : value.lossyScale.Inverse);
				Engine.SyncTree(_go);
			}
		}

		internal void SetParent(Transform value) {
			_parent?._children.Remove(this);
			_parent = value;
			value?._children.Add(this);
		}

		public Vector3 position {
			get { return _parent == null ? localPosition : _parent.TransformPoint(localPosition); }
			set { localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation {
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}

		internal Vector3 lossyScale => _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale);

		internal Vector3 TransformPoint(Vector3 p) {
			p = localRotation * Vector3.Scale(localScale, p) + localPosition;
			return _parent == null ? p : _parent.TransformPoint(p);
		}

		internal Vector3 InverseTransformPoint(Vector3 p) {
			if (_parent != null) p = _parent.InverseTransformPoint(p);
			return Vector3.Scale(Quaternion.Inverse(localRotation) * (p - localPosition), localScale.Inverse);
		}

		public Vector3 up => rotation * new Vector3(0, 1, 0);

		public void Rotate(Vector3 axis, float angle) => localRotation = localRotation * Quaternion.AngleAxis(angle, axis);

		public IEnumerator GetEnumerator() => _children.ToArray().GetEnumerator();
	}
}
