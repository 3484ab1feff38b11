// Stand-in for HOTween 1.x (Holoville): tweens of float, Vector3 and Color fields or properties by name, advanced each frame by an updater object.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Holoville.HOTween.Core {
	public static class TweenDelegate {
		public delegate void TweenCallback();
		public delegate void TweenCallbackWParms(TweenEvent p_callbackData);
	}
}

namespace Holoville.HOTween {
	using Core;

	public enum EaseType { Linear, EaseInSine, EaseOutSine, EaseInCubic }
	public enum LoopType { Yoyo }
	public enum UpdateType { TimeScaleIndependentUpdate }

	public class TweenEvent {
		public object[] parms { get; internal set; }
	}

	public class TweenParms {
		internal readonly List<(string name, object to)> _props = new List<(string, object)>();
		/// <summary>
		/// Without a call to Ease the tween runs linearly here, while HOTween's default ease is
		/// EaseOutQuad.
		/// </summary>
		internal EaseType _ease;
		internal int _loops = 1;
		internal bool _unscaled;
		internal Action _done;

		public TweenParms Prop(string p_propName, object p_endVal) { _props.Add((p_propName, p_endVal)); return this; }
		public TweenParms Ease(EaseType p_easeType) { _ease = p_easeType; return this; }
		/// <summary>
		/// Every loop type is treated as Yoyo, and a count of -1, which HOTween takes as infinite
		/// loops, makes the tween finish on its first step here.
		/// </summary>
		public TweenParms Loops(int p_loops, LoopType p_loopType) { _loops = p_loops; return this; }
		public TweenParms UpdateType(UpdateType p_updateType) { _unscaled = p_updateType == global::Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate; return this; }
		public TweenParms OnComplete(TweenDelegate.TweenCallback p_function) { _done = () => p_function(); return this; }

		public TweenParms OnComplete(TweenDelegate.TweenCallbackWParms p_function, params object[] p_funcParms) {
			_done = () => p_function(new TweenEvent { parms = p_funcParms });
			return this;
		}
	}

	/// <summary>Runs Loops times over its duration (Yoyo: every second loop backwards), then calls OnComplete.</summary>
	public class Tweener {
		internal object _target;
		internal TweenParms _p;
		internal float _duration, _elapsed;
		internal bool _done;
		internal readonly List<(MemberInfo m, object from)> _from = new List<(MemberInfo, object)>();

		public IEnumerator WaitForCompletion() {
			while (!_done) yield return null;
		}

		internal void Step(float dt) {
			float total = _duration * _p._loops, t = Math.Min(_elapsed += dt, total);
			int loop = _duration > 0 ? Math.Min((int)(t / _duration), _p._loops - 1) : _p._loops - 1;
			float f = _duration > 0 ? (t - loop * _duration) / _duration : 1;
			if (loop % 2 == 1) f = 1 - f;
			f = _p._ease switch {
				EaseType.EaseInSine => 1 - MathF.Cos(f * MathF.PI / 2),
				EaseType.EaseOutSine => MathF.Sin(f * MathF.PI / 2),
				EaseType.EaseInCubic => f * f * f,
				_ => f
			};
			for (int i = 0; i < _from.Count; i++) Set(_from[i].m, Lerp(_from[i].from, _p._props[i].to, f));
			if (t < total) return;
			_done = true;
			_p._done?.Invoke();
		}

		/// <summary>
		/// Values other than float, Vector3 and Color are set straight to their end value on each
		/// step here, where HOTween also tweens types such as int, Vector2 and Quaternion.
		/// </summary>
		static object Lerp(object a, object b, float f) => (a, b) switch {
			(float x, float y) => x + (y - x) * f,
			(Vector3 x, Vector3 y) => x + (y - x) * f,
			(Color x, Color y) => new Color(x.r + (y.r - x.r) * f, x.g + (y.g - x.g) * f, x.b + (y.b - x.b) * f, x.a + (y.a - x.a) * f),
			_ => b
		};

		internal object Get(MemberInfo m) => m is FieldInfo fi ? fi.GetValue(_target) : ((PropertyInfo)m).GetValue(_target);

		void Set(MemberInfo m, object v) {
			if (m is FieldInfo fi) fi.SetValue(_target, v);
			else ((PropertyInfo)m).SetValue(_target, v);
		}
	}

	public class HOTween {
		static readonly List<Tweener> _tweens = new List<Tweener>();
		static Updater _updater;

		class Updater : MonoBehaviour {
			void Update() {
				foreach (var t in _tweens.ToArray()) {
					if (t._target is Object o && !o) t._done = true;
					else t.Step(t._p._unscaled ? Time.unscaledDeltaTime : Time.deltaTime);
					if (t._done) _tweens.Remove(t);
				}
			}
		}

		public static Tweener To(object p_target, float p_duration, TweenParms p_parms) {
			if (!_updater) {
				_tweens.Clear();
				var g = new GameObject("HOTween");
				Object.DontDestroyOnLoad(g);
				_updater = g.AddComponent<Updater>();
			}
			var tw = new Tweener { _target = p_target, _p = p_parms, _duration = p_duration };
			foreach (var (name, _) in p_parms._props) {
				var m = (MemberInfo)p_target.GetType().GetField(name) ?? p_target.GetType().GetProperty(name)
					?? throw new MissingMemberException(p_target.GetType().Name, name);
				tw._from.Add((m, tw.Get(m)));
			}
			_tweens.Add(tw);
			return tw;
		}

		public static int Kill(object p_target) => _tweens.RemoveAll(t => {
			if (t._target != p_target) return false;
			t._done = true;
			return true;
		});
	}

	public class TweenVar {
		readonly float _start, _end, _duration;

		public TweenVar(float p_startValue, float p_endValue, float p_duration) {
			_start = p_startValue;
			_end = p_endValue;
			_duration = p_duration;
		}

		public float Update(float p_elapsed) => _start + (_end - _start) * (_duration > 0 ? Math.Clamp(p_elapsed / _duration, 0, 1) : 1);
	}
}
