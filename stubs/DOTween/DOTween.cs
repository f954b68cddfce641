// Stand-in for DOTween's static entry, its setting extensions and its update component (DOTween can't be had here).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public static class DOTween
	{
		static readonly List<Tween> tweens = new List<Tween>();
		static DOTweenComponent component;

		// Once the component is gone (Engine.Reset destroys everything), its tweens are dropped.
		static List<Tween> Tweens
		{
			get
			{
				if (component == null)
					tweens.Clear();
				return tweens;
			}
		}

		public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			return Make(getter, setter, endValue, duration, null, (a, b, t) => a + (b - a) * t, (a, b) => a + b, (a, b) => Math.Abs(b - a));
		}

		public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
		{
			return Make(getter, setter, endValue, duration, null, (a, b, t) => (int)Math.Round(a + (b - a) * (double)t), (a, b) => a + b, (a, b) => Math.Abs(b - a));
		}

		public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
		{
			return Make(getter, setter, endValue, duration, null,
				(a, b, t) => new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t),
				(a, b) => new Color(a.r + b.r, a.g + b.g, a.b + b.b, a.a + b.a),
				(a, b) => MathF.Sqrt((b.r - a.r) * (b.r - a.r) + (b.g - a.g) * (b.g - a.g) + (b.b - a.b) * (b.b - a.b) + (b.a - a.a) * (b.a - a.a)));
		}

		public static int Kill(object targetOrId, bool complete = false)
		{
			return targetOrId == null ? 0 : Kill(t => Equals(t.target, targetOrId) || Equals(t.id, targetOrId), complete);
		}

		public static int KillAll(bool complete = false)
		{
			return Kill(t => true, complete);
		}

		public static bool IsTweening(object targetOrId)
		{
			return targetOrId != null && Tweens.Exists(t => t.active && (Equals(t.target, targetOrId) || Equals(t.id, targetOrId)));
		}

		static int Kill(Predicate<Tween> match, bool complete)
		{
			int count = 0;
			foreach (var tween in Tweens.ToArray())
				if (tween.active && match(tween))
				{
					tween.Kill(complete);
					count++;
				}
			return count;
		}

		internal static Tweener Make<T>(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, object target,
			Func<T, T, float, T> lerp, Func<T, T, T> add, Func<T, T, float> distance)
		{
			var tween = new Tweener();
			T a = default, b = default;
			tween.begin = () =>
			{
				a = getter();
				b = tween.relative ? add(a, endValue) : endValue;
				return distance(a, b);
			};
			tween.apply = t => setter(lerp(a, b, t));
			return Add(tween, duration, target);
		}

		// A tween made this frame gets its first update next frame.
		internal static T Add<T>(T tween, float duration, object target) where T : Tween
		{
			tween.duration = duration;
			tween.target = target;
			tween.frame = Time.frameCount;
			Tweens.Add(tween);
			if (component == null)
			{
				var go = new GameObject("[DOTween]");
				component = go.AddComponent<DOTweenComponent>();
				UnityEngine.Object.DontDestroyOnLoad(go);
			}
			return tween;
		}

		// Safe mode: a tween whose target was destroyed, or whose update throws, is killed.
		internal static void Step(float dt)
		{
			foreach (var tween in tweens.ToArray())
			{
				if (!tween.active || tween.frame == Time.frameCount)
					continue;
				if (tween.target is UnityEngine.Object o && o == null)
				{
					tween.active = false;
					continue;
				}
				try
				{
					tween.Update(dt);
				}
				catch (Exception e)
				{
					Debug.LogWarning("DOTween safe mode killed a tween: " + e);
					tween.active = false;
				}
			}
			tweens.RemoveAll(t => !t.active);
		}
	}

	sealed class DOTweenComponent : MonoBehaviour
	{
		void Update()
		{
			DOTween.Step(Time.deltaTime);
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween
		{
			t.ease = ease;
			return t;
		}

		public static T SetDelay<T>(this T t, float delay) where T : Tween
		{
			t.delay = delay;
			return t;
		}

		// -1 loops forever.
		public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
		{
			t.loops = loops < 0 ? -1 : Math.Max(loops, 1);
			t.loopType = loopType;
			return t;
		}

		// The duration given is then units per second; the time is worked out when the tween starts.
		public static T SetSpeedBased<T>(this T t, bool isSpeedBased = true) where T : Tween
		{
			t.speedBased = isSpeedBased;
			return t;
		}

		public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween
		{
			t.relative = isRelative;
			return t;
		}

		/// <summary>
		/// Does nothing in this stub and returns the tween unchanged; in DOTween it marks the tween
		/// to be reused from a pool after it is killed.
		/// </summary>
		public static T SetRecyclable<T>(this T t) where T : Tween
		{
			return t;
		}

		public static T SetId<T>(this T t, object id) where T : Tween
		{
			t.id = id;
			return t;
		}

		public static T SetTarget<T>(this T t, object target) where T : Tween
		{
			t.target = target;
			return t;
		}

		public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion = true) where T : Tween
		{
			t.autoKill = autoKillOnCompletion;
			return t;
		}

		public static T OnStart<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onStart = action;
			return t;
		}

		public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onUpdate = action;
			return t;
		}

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onComplete = action;
			return t;
		}

		public static T OnKill<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onKill = action;
			return t;
		}

		public static PathTweener SetOptions(this PathTweener t, bool closePath)
		{
			t.closePath = closePath;
			return t;
		}
	}
}
