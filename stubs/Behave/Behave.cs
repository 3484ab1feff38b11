// Stand-in for the Behave behaviour-tree runtime (Behave.Runtime) that the generated trees run on.
using System;
using System.Diagnostics;
using System.Reflection;

namespace Behave.Runtime
{
	public enum BehaveResult
	{
		Running,
		Success,
		Failure
	}

	public delegate BehaveResult TickForward(Tree sender);

	public delegate void ResetForward(Tree sender);

	public interface IAgent
	{
		BehaveResult Tick(Tree sender);
		void Reset(Tree sender);
	}

	public class Behave
	{
	}

	public static class Core
	{
		public static void Init()
		{
		}
	}

	public static class Resources
	{
		static readonly Stopwatch _clock = Stopwatch.StartNew();

		public static float Time
		{
			get { return (float)_clock.Elapsed.TotalSeconds; }
		}

		public static void LogError(string message)
		{
			Console.Error.WriteLine(message);
		}

		public static void ClearDelegate<T>(ref T del, object target)
		{
			Delegate current = del as Delegate;
			if (current == null)
				return;
			foreach (Delegate part in current.GetInvocationList())
			{
				if (part.Target == target)
					current = Delegate.Remove(current, part);
			}
			del = (T)(object)current;
		}
	}

	public abstract class Tree
	{
		public abstract Type LibraryActions { get; }
		public abstract bool TickActive { get; }
		public abstract int ActiveContext { get; set; }
		public abstract float Frequency { get; }
		public abstract int ActiveID { get; }
		public abstract string ActiveStringParameter { get; }
		public abstract float ActiveFloatParameter { get; }
		public abstract IAgent ActiveAgent { get; }
		public abstract object ActiveData { get; }
		public abstract int LastTicked { get; }
		public abstract int LastTickedAction { get; set; }
		public abstract int LastTickedDecorator { get; set; }
		public abstract float LastTickTime { get; }
		public abstract string Name { get; }
		public abstract int ActiveComponent { get; }
		public abstract bool TickInit { get; }
		public abstract Tree ActiveReferenceTree { get; }
		public abstract int DataSize { get; }
		public abstract bool DebugAvailable { get; }
		public abstract byte[] AssetData { get; }
		public abstract bool Plugged { get; set; }

		public abstract BehaveResult Tick(IAgent agent, Tree sender, object data);
		public abstract void Reset(IAgent agent, Tree sender, object data);
		public abstract BehaveResult TickAgent(int id, bool init, Tree sender, string stringParameter, float floatParameter);
		public abstract void ResetAgent(int id, Tree sender, string stringParameter, float floatParameter);
		public abstract bool SetInitForward(int id, TickForward init);
		public abstract bool SetTickForward(int id, TickForward tick);
		public abstract bool SetResetForward(int id, ResetForward reset);
		public abstract void ReflectForwards(object target);
		public abstract void ResetForwards(object target);

		protected void Init(IAgent agent)
		{
		}

		protected void ReflectForwards(object target, int id, string name)
		{
			MethodInfo method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
				null, new[] { typeof(Tree) }, null);
			if (method == null || method.ReturnType != typeof(BehaveResult))
				return;
			SetTickForward(id, (TickForward)Delegate.CreateDelegate(typeof(TickForward), target, method));
		}
	}
}
