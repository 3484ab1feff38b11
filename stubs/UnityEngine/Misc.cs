// Stand-in for Unity's services and built-in components: Time, Application, Screen, QualitySettings, PlayerPrefs, Debug, layers, camera, renderers, colliders, audio.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
		public static float realtimeSinceStartup => (float)Engine.Clock.Elapsed.TotalSeconds;
	}

	public static class Application {
		public static bool isPlaying => true;
		public static string loadedLevelName { get; internal set; } = "";
		public static AsyncOperation LoadLevelAsync(string name) => Engine.LoadLevel(name);
	}

	public static class Screen {
		public static int width { get; private set; } = 1024;
		public static int height { get; private set; } = 768;
		public static float dpi { get; set; } = 132;

		/// <summary>
		/// Applies the size at once and ignores fullscreen. Unity also sets the fullscreen mode,
		/// and switches resolution only when the current frame ends.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen) {
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class QualitySettings {
		internal static int _level;
		/// <summary>
		/// Only records the index, while Unity also applies that level's settings.
		/// </summary>
		public static void SetQualityLevel(int index) => _level = index;
	}

	public static class SystemInfo {
		public static string deviceModel => Environment.MachineName;
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Values live in memory for this process only, while Unity's PlayerPrefs persist between
		/// runs.
		/// </summary>
		internal static readonly Dictionary<string, object> _prefs = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) => _prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static void SetInt(string key, int value) => _prefs[key] = value;
		public static string GetString(string key, string defaultValue = "") => _prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static void SetString(string key, string value) => _prefs[key] = value;
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.Error.WriteLine(message);
		public static void LogException(Exception exception) => Console.Error.WriteLine(exception);
	}

	public struct LayerMask {
		static string[] _names;

		static string[] Names => _names ??= new[] { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" }
			.Concat(File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "Settings", "Layers.txt")).Select(l => l.Trim())).ToArray();

		public static int NameToLayer(string layerName) => string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(Names, layerName);

		public static int GetMask(params string[] layerNames) =>
			layerNames.Select(NameToLayer).Where(l => l >= 0).Aggregate(0, (mask, l) => mask | 1 << l);
	}

	public sealed class Camera : Behaviour {
		public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(c => c._enabled && c._go.tag == "MainCamera");

		/// <summary>
		/// Takes world units as pixels offset from the camera position, with no projection, unlike
		/// Unity, which projects through the camera.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 position) {
			var d = position - transform.position;
			return new Vector3(d.x + Screen.width / 2f, d.y + Screen.height / 2f, d.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) =>
			transform.position + new Vector3(position.x - Screen.width / 2f, position.y - Screen.height / 2f, position.z);
	}

	public class Shader {
		static readonly Dictionary<string, Shader> _shaders = new Dictionary<string, Shader>();

		/// <summary>
		/// Any name yields a shader, one shared instance per name, where Unity returns null for a
		/// shader it cannot find.
		/// </summary>
		public static Shader Find(string name) =>
			_shaders.TryGetValue(name, out var s) ? s : _shaders[name] = new Shader();
	}

	public class Material {
		readonly Dictionary<string, object> _values = new Dictionary<string, object>();
		public Shader shader;
		public void SetColor(string propertyName, Color color) => _values[propertyName] = color;
		public void SetFloat(string propertyName, float value) => _values[propertyName] = value;
		public float GetFloat(string propertyName) => _values.TryGetValue(propertyName, out var v) ? (float)v : 0;
	}

	public class Renderer : Component {
		Material[] _materials;
		public Material[] materials => _materials ??= new[] { new Material() };
		public Material material => materials[0];
	}

	public sealed class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public class SkinnedMeshRenderer : Renderer { }

	public abstract class Collider : Component {
		public abstract Bounds bounds { get; }
	}

	public sealed class BoxCollider : Collider {
		public Vector3 size = Vector3.one;

		public override Bounds bounds {
			get {
				Quaternion r = transform.rotation;
				Vector3 h = Vector3.Scale(size, transform.lossyScale) * 0.5f;
				Vector3 e = Vector3.Abs(r * new Vector3(h.x, 0, 0)) + Vector3.Abs(r * new Vector3(0, h.y, 0)) + Vector3.Abs(r * new Vector3(0, 0, h.z));
				return new Bounds(transform.position, e * 2);
			}
		}
	}

	public class ParticleSystem : Component {
		public bool enableEmission = true;
	}

	public sealed class AudioClip : Object { }

	/// <summary>Keeps what it was asked to play in Played, as the speaker would hear it.</summary>
	public sealed class AudioSource : Behaviour {
		public bool mute, loop;
		public readonly List<AudioClip> Played = new List<AudioClip>();
		public void PlayOneShot(AudioClip clip) => Played.Add(clip);
	}
}
