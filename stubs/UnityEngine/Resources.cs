// Stand-in for Unity's Resources and its assets: JSON prefabs, PNG textures and sprites, text assets, audio clips.
using System;
using System.Buffers.Binary;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine {
	public sealed class TextAsset : Object {
		public string text { get; internal set; }
	}

	public sealed class Texture2D : Object {
		public int width { get; internal set; }
		public int height { get; internal set; }
	}

	public sealed class Sprite : Object { }

	public static class Resources {
		internal static readonly Dictionary<(string, Type), Object> _cache = new Dictionary<(string, Type), Object>();

		public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

		public static Object Load(string path, Type systemTypeInstance) {
			var t = systemTypeInstance;
			if (_cache.TryGetValue((path, t), out var o)) return o;
			var f = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			var text = new[] { ".json", ".txt" }.Select(e => f + e).FirstOrDefault(File.Exists);
			if (t == typeof(GameObject) && File.Exists(f + ".json")) o = Prefab(f + ".json");
			else if (t == typeof(TextAsset) && text != null) o = new TextAsset { text = File.ReadAllText(text) };
			else if (t == typeof(Sprite) && File.Exists(f + ".png")) o = new Sprite();
			else if (t == typeof(Texture2D) && File.Exists(f + ".png")) {
				var b = File.ReadAllBytes(f + ".png");
				o = new Texture2D { width = BinaryPrimitives.ReadInt32BigEndian(b.AsSpan(16)), height = BinaryPrimitives.ReadInt32BigEndian(b.AsSpan(20)) };
			}
			else if (t == typeof(AudioClip) && File.Exists(f + ".wav")) o = new AudioClip();
			if (o == null) return null;
			o.name = Path.GetFileName(path);
			return _cache[(path, t)] = o;
		}

		/// <summary>
		/// Unity unloads unreferenced assets and completes the operation later. Here nothing is
		/// unloaded, the cache keeps every loaded asset, and the operation is already done.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { isDone = true };

		/// <summary>
		/// Unity loads a serialized prefab asset, but this stub builds the GameObject from JSON.
		/// Each node may give name, active, layer, tag, position, rotation in Euler degrees, scale,
		/// components by type name and children. Component fields are set only once the whole tree
		/// exists, so a reference, written as an @ asset path or a / path from the root, can name
		/// any node.
		/// </summary>
		static GameObject Prefab(string file) {
			using var doc = JsonDocument.Parse(File.ReadAllText(file));
			var fields = new List<(Component, JsonElement)>();
			var root = Node(doc.RootElement, null, fields);
			foreach (var (c, e) in fields)
				foreach (var p in e.EnumerateObject().Where(p => p.Name != "type")) Set(c, p.Name, p.Value, root);
			return root;
		}

		static GameObject Node(JsonElement e, Transform parent, List<(Component, JsonElement)> fields) {
			var g = new GameObject(e.TryGetProperty("name", out var v) ? v.GetString() : "GameObject", true);
			var t = g.transform;
			t.SetParent(parent);
			if (e.TryGetProperty("active", out v)) g._active = v.GetBoolean();
			if (e.TryGetProperty("layer", out v)) g.layer = v.ValueKind == JsonValueKind.String ? LayerMask.NameToLayer(v.GetString()) : v.GetInt32();
			if (e.TryGetProperty("tag", out v)) g.tag = v.GetString();
			if (e.TryGetProperty("position", out v)) t.localPosition = (Vector3)Value(typeof(Vector3), v, g);
			if (e.TryGetProperty("rotation", out v)) t.localRotation = (Quaternion)Value(typeof(Quaternion), v, g);
			if (e.TryGetProperty("scale", out v)) t.localScale = (Vector3)Value(typeof(Vector3), v, g);
			if (e.TryGetProperty("components", out v))
				foreach (var c in v.EnumerateArray()) {
					var name = c.GetProperty("type").GetString();
					var type = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(Types)
						.FirstOrDefault(x => x != null && x.Name == name && x.IsSubclassOf(typeof(Component))) ?? throw new TypeLoadException("No component type " + name);
					fields.Add((type == typeof(Transform) ? t : Engine.Attach(g, (Component)Activator.CreateInstance(type, true)), c));
				}
			if (e.TryGetProperty("children", out v))
				foreach (var c in v.EnumerateArray()) Node(c, t, fields);
			return g;
		}

		static Type[] Types(Assembly a) {
			try { return a.GetTypes(); } catch (ReflectionTypeLoadException x) { return x.Types; }
		}

		static void Set(object target, string name, JsonElement v, GameObject root) {
			var f = Engine.Fields(target.GetType()).FirstOrDefault(x => x.Name == name);
			if (f != null) f.SetValue(target, Value(f.FieldType, v, root));
			else {
				var p = target.GetType().GetProperty(name) ?? throw new MissingMemberException(target.GetType().Name, name);
				p.SetValue(target, Value(p.PropertyType, v, root));
			}
		}

		static object Value(Type t, JsonElement v, GameObject root) {
			if (v.ValueKind == JsonValueKind.Null) return null;
			if (typeof(Object).IsAssignableFrom(t)) {
				var path = v.GetString();
				bool asset = path.StartsWith("@");
				if (asset && !typeof(Component).IsAssignableFrom(t)) return Load(path.Substring(1), t);
				var g = asset ? Load<GameObject>(path.Substring(1))
					: path == "" ? root : path.Split('/').Aggregate(root, (n, s) => n.transform._children.First(c => c._go._name == s)._go);
				return t == typeof(GameObject) ? g : g?.GetComponent(t);
			}
			if (t.IsEnum) return Enum.Parse(t, v.GetString());
			if (t == typeof(Vector3) || t == typeof(Vector2) || t == typeof(Quaternion) || t == typeof(Color)) {
				var n = v.EnumerateArray().Select(x => x.GetSingle()).ToArray();
				return t == typeof(Vector2) ? new Vector2(n[0], n[1]) : t == typeof(Vector3) ? new Vector3(n[0], n[1], n[2])
					: t == typeof(Quaternion) ? Quaternion.Euler(new Vector3(n[0], n[1], n[2])) : (object)new Color(n[0], n[1], n[2], n.Length > 3 ? n[3] : 1);
			}
			if (t.IsArray || t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) {
				var et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
				var items = v.EnumerateArray().Select(x => Value(et, x, root)).ToArray();
				var list = t.IsArray ? Array.CreateInstance(et, items.Length) : (IList)Activator.CreateInstance(t);
				for (int i = 0; i < items.Length; i++) {
					if (list is Array a) a.SetValue(items[i], i);
					else list.Add(items[i]);
				}
				return list;
			}
			if (v.ValueKind == JsonValueKind.Object && t != typeof(string)) {
				var o = Activator.CreateInstance(t, true);
				foreach (var p in v.EnumerateObject()) Set(o, p.Name, p.Value, root);
				return o;
			}
			return v.Deserialize(t);
		}
	}
}
