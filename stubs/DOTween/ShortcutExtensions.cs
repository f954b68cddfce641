// Stand-in for DOTween's Transform and Component shortcuts and its paths (DOTween can't be had here).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
		{
			return Move(target, () => target.position, v => target.position = v, endValue, duration);
		}

		public static Tweener DOMoveX(this Transform target, float endValue, float duration)
		{
			return Axis(target, () => target.position.x, x => { var p = target.position; p.x = x; target.position = p; }, endValue, duration);
		}

		public static Tweener DOMoveY(this Transform target, float endValue, float duration)
		{
			return Axis(target, () => target.position.y, y => { var p = target.position; p.y = y; target.position = p; }, endValue, duration);
		}

		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
		{
			return Move(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);
		}

		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
		{
			return Axis(target, () => target.localPosition.x, x => { var p = target.localPosition; p.x = x; target.localPosition = p; }, endValue, duration);
		}

		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
		{
			return Axis(target, () => target.localPosition.y, y => { var p = target.localPosition; p.y = y; target.localPosition = p; }, endValue, duration);
		}

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return Move(target, () => target.localScale, v => target.localScale = v, endValue, duration);
		}

		public static Tweener DOScale(this Transform target, float endValue, float duration)
		{
			return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
		}

		public static Tweener DOScaleX(this Transform target, float endValue, float duration)
		{
			return Axis(target, () => target.localScale.x, x => { var s = target.localScale; s.x = x; target.localScale = s; }, endValue, duration);
		}

		// Fast turns each axis the short way; FastBeyond360 goes from the start angles to the end ones as given.
		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return Rotate(target, () => target.rotation.eulerAngles, v => target.rotation = Quaternion.Euler(v), endValue, duration, mode);
		}

		public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return Rotate(target, () => target.localRotation.eulerAngles, v => target.localRotation = Quaternion.Euler(v), endValue, duration, mode);
		}

		public static Tweener DORotateQuaternion(this Transform target, Quaternion endValue, float duration)
		{
			return DOTween.Make(() => target.rotation, q => target.rotation = q, endValue, duration, target, Quaternion.SlerpUnclamped, (a, b) => a * b, Quaternion.Angle);
		}

		/// <summary>
		/// pathMode is ignored in this stub; in DOTween it only guides the look-at orientation
		/// along the path.
		/// </summary>
		public static PathTweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10)
		{
			return Path(target, false, path, duration, pathType, resolution);
		}

		public static PathTweener DOLocalPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10)
		{
			return Path(target, true, path, duration, pathType, resolution);
		}

		public static int DOKill(this Component target, bool complete = false)
		{
			return DOTween.Kill(target, complete);
		}

		static Tweener Move(Transform target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
		{
			return DOTween.Make(getter, setter, endValue, duration, target, (a, b, t) => a + (b - a) * t, (a, b) => a + b, Vector3.Distance);
		}

		static Tweener Axis(Transform target, DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			return DOTween.To(getter, setter, endValue, duration).SetTarget(target);
		}

		static Tweener Rotate(Transform target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration, RotateMode mode)
		{
			return DOTween.Make(getter, setter, endValue, duration, target,
				(a, b, t) => a + (mode == RotateMode.Fast ? new Vector3(Short(b.x - a.x), Short(b.y - a.y), Short(b.z - a.z)) : b - a) * t,
				(a, b) => a + b, Vector3.Distance);
		}

		static float Short(float angle)
		{
			angle %= 360;
			return angle > 180 ? angle - 360 : angle < -180 ? angle + 360 : angle;
		}

		// The path starts at the current position; it is sampled (resolution points a Catmull-Rom
		// segment) and followed at constant speed along the samples.
		static PathTweener Path(Transform target, bool local, Vector3[] path, float duration, PathType pathType, int resolution)
		{
			var tween = new PathTweener();
			var samples = new List<Vector3>();
			var lengths = new List<float>();
			tween.begin = () =>
			{
				Vector3 start = local ? target.localPosition : target.position;
				var points = new List<Vector3> { start };
				foreach (var p in path)
					points.Add(tween.relative ? start + p : p);
				if (tween.closePath)
					points.Add(start);
				int steps = pathType == PathType.Linear ? 1 : Math.Max(resolution, 1);
				samples.Add(start);
				lengths.Add(0);
				for (int i = 0; i + 1 < points.Count; i++)
					for (int s = 1; s <= steps; s++)
					{
						Vector3 q = pathType == PathType.Linear ? points[i + 1] : CatmullRom(points, i, s / (float)steps, tween.closePath);
						lengths.Add(lengths[lengths.Count - 1] + Vector3.Distance(samples[samples.Count - 1], q));
						samples.Add(q);
					}
				return lengths[lengths.Count - 1];
			};
			tween.apply = t =>
			{
				float d = Math.Clamp(t, 0, 1) * lengths[lengths.Count - 1];
				int i = 1;
				while (i < lengths.Count - 1 && lengths[i] < d)
					i++;
				float segment = lengths[i] - lengths[i - 1];
				Vector3 p = segment > 0 ? samples[i - 1] + (samples[i] - samples[i - 1]) * ((d - lengths[i - 1]) / segment) : samples[i];
				if (local)
					target.localPosition = p;
				else
					target.position = p;
			};
			return DOTween.Add(tween, duration, target);
		}

		// Point at t of the segment p[i]..p[i+1]; an open path repeats its end points as outer controls.
		static Vector3 CatmullRom(List<Vector3> p, int i, float t, bool closed)
		{
			int n = p.Count;
			Vector3 p0 = i > 0 ? p[i - 1] : closed ? p[n - 2] : p[0];
			Vector3 p1 = p[i], p2 = p[i + 1];
			Vector3 p3 = i + 2 < n ? p[i + 2] : closed ? p[1] : p[n - 1];
			return 0.5f * (2f * p1 + (p2 - p0) * t + (2f * p0 - 5f * p1 + 4f * p2 - p3) * (t * t) + (3f * p1 - p0 - 3f * p2 + p3) * (t * t * t));
		}
	}
}
