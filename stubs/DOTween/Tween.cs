// Stand-in for DOTween's tween types, enums and eases (DOTween can't be had here).
using System;

namespace DG.Tweening
{
	public delegate void TweenCallback();
	public delegate T DOGetter<out T>();
	public delegate void DOSetter<in T>(T pNewValue);

	public enum Ease { Linear, InSine, OutSine, InOutSine, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic, InExpo, OutCirc, InBack, OutBack }
	public enum LoopType { Restart, Yoyo, Incremental }
	public enum RotateMode { Fast, FastBeyond360 }
	public enum PathType { Linear, CatmullRom }
	public enum PathMode { Full3D }

	public abstract class Tween
	{
		public float timeScale = 1;
		public object id;
		public object target;
		internal float duration, delay, elapsed, waited;
		internal int loops = 1, frame;
		internal LoopType loopType;
		internal Ease ease = Ease.OutQuad;
		internal bool relative, speedBased, autoKill = true, started, completed, playing = true, active = true;
		internal TweenCallback onStart, onUpdate, onComplete, onKill;
		// begin captures the start values and returns the distance to go; apply sets the value at
		// eased position t (k + t in the k-th loop of an incremental tween).
		internal Func<float> begin;
		internal Action<float> apply;

		public bool IsActive()
		{
			return active;
		}

		public bool IsPlaying()
		{
			return active && playing && !completed;
		}

		public void Pause()
		{
			playing = false;
		}

		public void Play()
		{
			playing = true;
		}

		public void Kill(bool complete = false)
		{
			if (complete)
				Complete();
			if (!active)
				return;
			active = false;
			onKill?.Invoke();
		}

		// Infinite loops have no end, so they are not completed.
		public void Complete()
		{
			if (!active || completed || loops < 0)
				return;
			if (!started)
				Startup();
			elapsed = duration * loops;
			Goto();
		}

		internal void Update(float dt)
		{
			if (!playing || completed)
				return;
			dt *= timeScale;
			if (!started)
			{
				waited += dt;
				if (waited < delay)
					return;
				dt = waited - delay;
				Startup();
			}
			elapsed += dt;
			Goto();
		}

		void Startup()
		{
			started = true;
			float distance = begin();
			if (speedBased)
				duration = duration > 0 ? distance / duration : 0;
			onStart?.Invoke();
		}

		void Goto()
		{
			bool done = duration <= 0 || loops >= 0 && elapsed >= duration * loops;
			int k = done ? Math.Max(loops, 1) - 1 : (int)(elapsed / duration);
			float t = done ? 1 : elapsed / duration - k;
			if (loopType == LoopType.Yoyo && k % 2 == 1)
				t = 1 - t;
			t = Evaluate(ease, t);
			apply(loopType == LoopType.Incremental ? k + t : t);
			onUpdate?.Invoke();
			if (!done)
				return;
			completed = true;
			onComplete?.Invoke();
			if (autoKill)
				Kill();
		}

		static float Evaluate(Ease ease, float t)
		{
			const float s = 1.70158f;
			float u = t - 1;
			switch (ease)
			{
				case Ease.Linear: return t;
				case Ease.InSine: return 1 - MathF.Cos(t * MathF.PI / 2);
				case Ease.OutSine: return MathF.Sin(t * MathF.PI / 2);
				case Ease.InOutSine: return (1 - MathF.Cos(t * MathF.PI)) / 2;
				case Ease.InOutQuad: return t < 0.5f ? 2 * t * t : 1 - 2 * u * u;
				case Ease.InCubic: return t * t * t;
				case Ease.OutCubic: return u * u * u + 1;
				case Ease.InOutCubic: return t < 0.5f ? 4 * t * t * t : 4 * u * u * u + 1;
				case Ease.InExpo: return t <= 0 ? 0 : MathF.Pow(2, 10 * u);
				case Ease.OutCirc: return MathF.Sqrt(1 - u * u);
				case Ease.InBack: return t * t * ((s + 1) * t - s);
				case Ease.OutBack: return u * u * ((s + 1) * u + s) + 1;
				default: return t * (2 - t);
			}
		}
	}

	public class Tweener : Tween
	{
		internal Tweener()
		{
		}
	}

	// What DOPath/DOLocalPath return (DOTween's path TweenerCore).
	public sealed class PathTweener : Tweener
	{
		internal bool closePath;
	}
}
