// Stand-in for DOTween (DG.Tweening): the transform tweens the scripts call. Each moves or scales
// its transform frame by frame, linearly, over its duration and ends on the end value.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public enum Ease { Linear }

	public class Tweener
	{
		static readonly List<Tweener> running = new List<Tweener>();
		readonly Transform target;
		readonly Action<Vector3> apply;
		readonly Vector3 from, to;
		readonly float duration, height;
		readonly int jumps;
		int loops = 1;
		float elapsed;

		internal Tweener(Transform target, Vector3 from, Vector3 to, float duration, Action<Vector3> apply, float height = 0, int jumps = 0)
		{
			this.target = target;
			this.from = from;
			this.to = to;
			this.duration = duration;
			this.apply = apply;
			this.height = height;
			this.jumps = jumps;
			running.Add(this);
		}

		// -1 repeats for ever.
		public Tweener SetLoops(int loops) { this.loops = loops; return this; }
		public Tweener SetEase(Ease ease) { return this; }

		internal static void Step()
		{
			foreach (Tweener t in running.ToArray())
			{
				if (t.target.destroyed)
				{
					running.Remove(t);
					continue;
				}
				t.elapsed += Time.deltaTime;
				float k = Math.Min(t.elapsed / t.duration, 1);
				Vector3 v = Vector3.Lerp(t.from, t.to, k);
				// A jump rises and falls the given number of times on its way.
				v.y += t.height * (float)Math.Abs(Math.Sin(Math.PI * t.jumps * k));
				t.apply(v);
				if (k < 1)
					continue;
				if (--t.loops == 0)
					running.Remove(t);
				else
					t.elapsed = 0;
			}
		}
	}

	public static class TransformTweens
	{
		public static Tweener DOMove(this Transform t, Vector3 to, float duration)
		{
			return new Tweener(t, t.position, to, duration, v => t.position = v);
		}

		public static Tweener DOMoveX(this Transform t, float x, float duration)
		{
			return t.DOMove(new Vector3(x, t.position.y, t.position.z), duration);
		}

		public static Tweener DOScale(this Transform t, Vector3 to, float duration)
		{
			return new Tweener(t, t.localScale, to, duration, v => t.localScale = v);
		}

		public static Tweener DOJump(this Transform t, Vector3 to, float height, int jumps, float duration, bool snapping = false)
		{
			return new Tweener(t, t.position, to, duration, v => t.position = v, height, jumps);
		}
	}
}
