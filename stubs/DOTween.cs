// Replacement for the DOTween plug-in (DG.Tweening, outside code, rebuilt small): the calls the scripts make.
// Tweens advance on Stubs.Engine.AfterUpdate by Time.deltaTime (unscaledDeltaTime after SetUpdate(true));
// a tween reads its start value when it starts; a Sequence plays its tweens one after another.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using Stubs;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening.Core
{
	public delegate T DOGetter<out T>();
	public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
	public delegate void TweenCallback();

	/// <summary>
	/// This stub defines only four easing curves, unlike DOTween, whose Ease enum offers many more,
	/// such as InQuad or InOutSine.
	/// </summary>
	public enum Ease { Linear, OutQuad, OutBack, OutBounce }

	public abstract class Tween
	{
		internal readonly UnityEngine.Object target;
		internal float duration, elapsed;
		internal bool started, independent;
		internal Ease ease = Ease.OutQuad;
		internal TweenCallback onStart, onComplete;

		internal Tween(UnityEngine.Object target, float duration)
		{
			this.target = target;
			this.duration = duration;
			DOTween.active.Add(this);
		}

		// A tween on a destroyed object stops.
		internal virtual bool Alive => (object)target == null || target != null;

		// Advances by dt; returns the time left over once complete, else -1.
		internal float Step(float dt)
		{
			if (!started)
			{
				started = true;
				Begin();
				onStart?.Invoke();
			}
			float left = Advance(dt);
			if (left >= 0) onComplete?.Invoke();
			return left;
		}

		internal abstract void Begin();
		internal abstract float Advance(float dt);
	}

	public sealed class Tweener : Tween
	{
		readonly Action begin;
		readonly Action<float> apply;

		internal Tweener(UnityEngine.Object target, float duration, Action begin, Action<float> apply) : base(target, duration)
		{
			this.begin = begin;
			this.apply = apply;
		}

		internal override void Begin() => begin();

		internal override float Advance(float dt)
		{
			elapsed += dt;
			apply(DOTween.Evaluate(ease, duration > 0 ? Math.Min(1, elapsed / duration) : 1));
			return elapsed >= duration ? elapsed - duration : -1;
		}
	}

	public sealed class Sequence : Tween
	{
		internal readonly List<Tween> items = new List<Tween>();
		int index;

		internal Sequence() : base(null, 0) { }

		internal override bool Alive
		{
			get
			{
				for (int i = index; i < items.Count; i++)
					if (!items[i].Alive) return false;
				return true;
			}
		}

		internal override void Begin() { }

		internal override float Advance(float dt)
		{
			for (; index < items.Count; index++)
			{
				dt = items[index].Step(dt);
				if (dt < 0) return -1;
			}
			return dt;
		}
	}

	public static class DOTween
	{
		internal static readonly List<Tween> active = new List<Tween>();

		static DOTween()
		{
			Engine.AfterUpdate += Update;
			Engine.OnReset += active.Clear;
		}

		static void Update()
		{
			foreach (Tween t in active.ToArray())
			{
				if (!active.Contains(t)) continue;
				if (!t.Alive) { active.Remove(t); continue; }
				try
				{
					if (t.Step(t.independent ? Time.unscaledDeltaTime : Time.deltaTime) >= 0) active.Remove(t);
				}
				catch (Exception e)
				{
					active.Remove(t);
					Debug.LogException(e);
				}
			}
		}

		internal static float Evaluate(Ease ease, float t)
		{
			switch (ease)
			{
				case Ease.Linear: return t;
				case Ease.OutBack: t -= 1; return t * t * (2.70158f * t + 1.70158f) + 1;
				case Ease.OutBounce:
					if (t < 1 / 2.75f) return 7.5625f * t * t;
					if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
					if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
					t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
				default: return t * (2 - t);
			}
		}

		// A tween of `get`/`set` from the value read at its start to `at(start, eased progress)`.
		internal static Tweener Make<T>(UnityEngine.Object target, DOGetter<T> get, DOSetter<T> set, Func<T, float, T> at, float duration)
		{
			T start = default(T);
			return new Tweener(target, duration, () => start = get(), p => set(at(start, p)));
		}

		internal static Tweener Float(UnityEngine.Object target, DOGetter<float> get, DOSetter<float> set, float endValue, float duration)
		{
			return Make(target, get, set, (s, p) => s + (endValue - s) * p, duration);
		}

		public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
		{
			return Make(null, getter, setter, (s, p) => (int)Math.Round(s + (endValue - s) * p), duration);
		}

		public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			return Float(null, getter, setter, endValue, duration);
		}

		public static Sequence Sequence()
		{
			return new Sequence();
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return DOTween.Make(target, () => target.localScale, v => target.localScale = v, (s, p) => s + (endValue - s) * p, duration);
		}

		public static Tweener DOScale(this Transform target, float endValue, float duration)
		{
			return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
		}

		public static Tweener DOScaleX(this Transform target, float endValue, float duration)
		{
			return DOTween.Float(target, () => target.localScale.x, x => { Vector3 v = target.localScale; v.x = x; target.localScale = v; }, endValue, duration);
		}

		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
		{
			return DOTween.Make(target, () => target.position, v => target.position = v, (s, p) => s + (endValue - s) * p, duration);
		}

		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
		{
			return DOTween.Float(target, () => target.localPosition.x, x => { Vector3 v = target.localPosition; v.x = x; target.localPosition = v; }, endValue, duration);
		}

		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
		{
			return DOTween.Float(target, () => target.localPosition.y, y => { Vector3 v = target.localPosition; v.y = y; target.localPosition = v; }, endValue, duration);
		}

		// Shakes localPosition in the x/y plane through vibrato points per second, each turned about 180
		// degrees (± randomness) from the last, fading out, and ends where it began.
		public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90)
		{
			int n = Math.Max(2, (int)(vibrato * duration));
			Vector3[] points = new Vector3[n + 1];
			Vector3 start = Vector3.zero;
			return new Tweener(target, duration, () =>
			{
				start = target.localPosition;
				double angle = UnityEngine.Random.Range(0f, 360f) * Math.PI / 180;
				for (int i = 1; i < n; i++)
				{
					float k = 1 - (float)i / n;
					points[i] = new Vector3(strength.x * (float)Math.Cos(angle) * k, strength.y * (float)Math.Sin(angle) * k, 0);
					angle += (180 + UnityEngine.Random.Range(-randomness, randomness)) * Math.PI / 180;
				}
			}, p =>
			{
				float f = p * n;
				int i = Math.Min((int)f, n - 1);
				target.localPosition = start + points[i] + (points[i + 1] - points[i]) * (f - i);
			}) { ease = Ease.Linear };
		}

		public static Tweener DOFade(this Image target, float endValue, float duration)
		{
			return DOTween.Float(target, () => target.color.a, a => { Color c = target.color; c.a = a; target.color = c; }, endValue, duration);
		}
	}

	public static class TweenSettingsExtensions
	{
		public static Sequence Append(this Sequence s, Tween t)
		{
			DOTween.active.Remove(t);
			s.items.Add(t);
			return s;
		}

		public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }

		public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.onStart = action; return t; }

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }

		public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.independent = isIndependentUpdate; return t; }
	}
}
