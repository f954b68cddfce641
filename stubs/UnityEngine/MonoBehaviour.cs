// Stand-in for UnityEngine's MonoBehaviour: Invoke, coroutines (Unity can't be had here).
using System;
using System.Collections;
using System.Linq;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;

		public void Invoke(string methodName, float time) => Engine.invokes.Add(new Engine.Invocation { m = this, name = methodName, at = Time.time + time });
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.invokes.Add(new Engine.Invocation { m = this, name = methodName, at = Time.time + time, rate = repeatRate });
		public void CancelInvoke() => Engine.invokes.RemoveAll(i => i.m == (object)this);
		public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.m == (object)this && i.name == methodName);
		public bool IsInvoking() => Engine.invokes.Any(i => i.m == (object)this);
		public bool IsInvoking(string methodName) => Engine.invokes.Any(i => i.m == (object)this && i.name == methodName);

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine ?? throw new NullReferenceException("routine is null"), null);
		public Coroutine StartCoroutine(string methodName, object value = null)
		{
			if (Engine.Call(this, methodName, value) is IEnumerator e) return Engine.StartRoutine(this, e, methodName);
			Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
			return null;
		}
		public void StopCoroutine(Coroutine routine) { if (routine != null) Engine.Finish(routine); }
		public void StopCoroutine(IEnumerator routine) => Engine.StopRoutines(c => c.owner == (object)this && c.root == routine);
		public void StopCoroutine(string methodName) => Engine.StopRoutines(c => c.owner == (object)this && c.name == methodName);
		public void StopAllCoroutines() => Engine.StopRoutines(c => c.owner == (object)this);

		public static void print(object message) => Debug.Log(message);
	}
}
