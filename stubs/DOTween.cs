// Small working replacement for the DOTween plug-in: the tweens and delayed calls the game uses,
// advanced once a frame by the engine stand-in (linear ease).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public class Tween
	{
		internal float duration, elapsed;
		internal bool ignoreTimeScale;
		internal Transform target;
		internal Action<float> apply;
		internal TweenCallback complete;
	}

	public static class ShortcutExtensions
	{
		public static Tween DOMoveY(this Transform target, float endValue, float duration)
		{
			float from = target.position.y;
			return DOVirtual.Add(new Tween { target = target, duration = duration, apply = p =>
				target.position = new Vector3(target.position.x, from + (endValue - from) * p, target.position.z) });
		}

		public static Tween DOScale(this Transform target, Vector3 endValue, float duration)
		{
			Vector3 from = target.localScale;
			return DOVirtual.Add(new Tween { target = target, duration = duration, apply = p => target.localScale = from + (endValue - from) * p });
		}
	}

	public static class DOVirtual
	{
		internal static readonly List<Tween> running = new List<Tween>();

		public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
		{
			return Add(new Tween { duration = delay, complete = callback, ignoreTimeScale = ignoreTimeScale });
		}

		internal static Tween Add(Tween tween)
		{
			running.Add(tween);
			return tween;
		}

		/// <summary>A tween whose object is destroyed is dropped.</summary>
		internal static void Tick()
		{
			foreach (var tween in running.ToArray())
			{
				if ((object)tween.target != null && tween.target == null)
				{
					running.Remove(tween);
					continue;
				}
				tween.elapsed += tween.ignoreTimeScale ? Time.frame : Time.deltaTime;
				float progress = tween.elapsed >= tween.duration - 1e-4f ? 1 : tween.elapsed / tween.duration;
				if (tween.apply != null) tween.apply(progress);
				if (progress < 1) continue;
				running.Remove(tween);
				if (tween.complete != null) tween.complete();
			}
		}
	}
}
