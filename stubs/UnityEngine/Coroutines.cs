// Stand-in for Unity's coroutine scheduler and yield instructions (Unity can't be had here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current => null;
		public bool MoveNext() => keepWaiting;
		public virtual void Reset() { }
	}

	public sealed class WaitUntil : CustomYieldInstruction
	{
		readonly Func<bool> predicate;
		public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting => !predicate();
	}

	public sealed class WaitWhile : CustomYieldInstruction
	{
		readonly Func<bool> predicate;
		public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting => predicate();
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator root;
		internal string name;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done;
		internal object wait;
		internal int frame;
		internal float until;
		internal Coroutine() { }
	}

	public static partial class Engine
	{
		static readonly List<Coroutine> routines = new List<Coroutine>();

		internal sealed class Invocation
		{
			internal MonoBehaviour m;
			internal string name;
			internal float at, rate;
		}
		internal static readonly List<Invocation> invokes = new List<Invocation>();

		internal static Coroutine StartRoutine(MonoBehaviour m, IEnumerator e, string name)
		{
			if (!m.go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + m.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = m, root = e, name = name };
			c.stack.Push(e);
			routines.Add(c);
			Step(c);
			return c;
		}

		// Runs c until it yields something to wait for, or ends; a yielded IEnumerator runs nested.
		static void Step(Coroutine c)
		{
			while (!c.done)
			{
				IEnumerator e = c.stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception x) { Debug.LogException(x); Finish(c); return; }
				if (c.done) return;
				if (!more)
				{
					c.stack.Pop();
					if (c.stack.Count == 0)
					{
						Finish(c);
						foreach (Coroutine parent in routines.Where(r => r.wait == c).ToArray()) Step(parent);
						return;
					}
					continue;
				}
				if (e.Current is IEnumerator n) { c.stack.Push(n); continue; }
				c.wait = e.Current;
				c.frame = Time.frameCount;
				if (c.wait is WaitForSeconds w) c.until = Time.time + w.seconds;
				return;
			}
		}

		internal static void Finish(Coroutine c)
		{
			c.done = true;
			routines.Remove(c);
		}

		internal static void StopRoutines(Predicate<Coroutine> match)
		{
			foreach (Coroutine c in routines.Where(c => match(c)).ToArray()) Finish(c);
		}

		static bool Due(Coroutine c)
		{
			switch (c.wait)
			{
				case WaitForEndOfFrame _: return false;
				case Coroutine o: return o.done;
				case AsyncOperation a: return a.isDone;
				case WaitForSeconds _: return Time.frameCount > c.frame && Time.time >= c.until;
				default: return Time.frameCount > c.frame;
			}
		}

		static void RunRoutines(bool endOfFrame)
		{
			foreach (Coroutine c in routines.ToArray())
				if (!c.done && (endOfFrame ? c.wait is WaitForEndOfFrame : Due(c))) Step(c);
		}

		static void RunInvokes()
		{
			foreach (Invocation i in invokes.Where(i => i.at <= Time.time).OrderBy(i => i.at).ToArray())
			{
				if (!invokes.Contains(i)) continue;
				if (i.rate > 0f) i.at += i.rate; else invokes.Remove(i);
				if (!Find(i.m.GetType(), i.name, out _)) Debug.LogError("Trying to Invoke method: " + i.m.GetType().Name + "." + i.name + " couldn't be called.");
				else Call(i.m, i.name, null);
			}
		}
	}
}
