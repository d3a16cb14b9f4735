// Stand-in for DOTween (DG.Tweening, DG.Tweening.Core): tweens that run on the frame loop's game
// time, driven by one persistent component as DOTween's own. Written from the game's callers.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening.Core
{
	public delegate T DOGetter<out T>();

	public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
	using DG.Tweening.Core;

	public delegate void TweenCallback();

	/// <summary>
	/// Only four of DOTween's many eases exist in this stub.
	/// </summary>
	public enum Ease { Linear, OutQuad, InBack, OutBack }

	/// <summary>
	/// This stub lacks DOTween's Incremental loop type.
	/// </summary>
	public enum LoopType { Restart, Yoyo }

	public abstract class Tween
	{
		internal Component target;
		internal float duration, delay, elapsed;
		internal int loops = 1;
		internal LoopType loopType;
		internal Ease ease = Ease.OutQuad;
		internal bool isRelative, isStarted, isKilled;
		internal TweenCallback onComplete;

		internal float fullDuration { get { return loops < 0 ? float.MaxValue : duration * loops; } }

		internal abstract void Startup();

		internal abstract void Apply(float elapsedInLoops);

		/// <summary>Advances the tween; true once it has ended.</summary>
		internal bool Advance(float dt)
		{
			if (isKilled) return true;
			if (!ReferenceEquals(target, null) && target == null)
			{
				isKilled = true;
				return true;
			}
			elapsed += dt;
			if (elapsed < delay) return false;
			if (!isStarted)
			{
				isStarted = true;
				Startup();
			}
			float t = Math.Min(elapsed - delay, fullDuration);
			Apply(t);
			if (t < fullDuration) return false;
			isKilled = true;
			onComplete?.Invoke();
			return true;
		}

		/// <summary>The eased share, 0 to 1, of the loop that a time inside all loops falls in.</summary>
		internal float LoopFactor(float t)
		{
			if (duration <= 0) return 1;
			int loop = Math.Min((int)(t / duration), loops < 0 ? int.MaxValue : loops - 1);
			float f = Math.Min((t - loop * duration) / duration, 1);
			if (loopType == LoopType.Yoyo && loop % 2 == 1) f = 1 - f;
			return Eased(f);
		}

		float Eased(float f)
		{
			const float s = 1.70158f;
			if (f <= 0 || f >= 1) return f <= 0 ? 0 : 1;
			switch (ease)
			{
				case Ease.Linear: return f;
				case Ease.InBack: return f * f * ((s + 1) * f - s);
				case Ease.OutBack: f -= 1; return f * f * ((s + 1) * f + s) + 1;
				default: return f * (2 - f);
			}
		}
	}

	public abstract class Tweener : Tween { }

	/// <summary>Moves a value from where it is when the tween starts to its end value.</summary>
	internal sealed class ValueTweener : Tweener
	{
		readonly Func<Vector3> mGetter;
		readonly Action<Vector3> mSetter;
		readonly Func<Vector3, Vector3, float, Vector3> mPath;
		Vector3 mEnd, mStart;

		internal ValueTweener(Component target, Func<Vector3> getter, Action<Vector3> setter, Vector3 end, float duration,
			Func<Vector3, Vector3, float, Vector3> path = null)
		{
			this.target = target;
			this.duration = duration;
			mGetter = getter;
			mSetter = setter;
			mEnd = end;
			mPath = path ?? ((from, to, f) => from * (1 - f) + to * f);
			DOTween.Add(this);
		}

		internal override void Startup()
		{
			mStart = mGetter();
			if (isRelative) mEnd = mStart + mEnd;
		}

		internal override void Apply(float t) { mSetter(mPath(mStart, mEnd, LoopFactor(t))); }
	}

	public sealed class Sequence : Tween
	{
		internal readonly List<Tween> mTweens = new List<Tween>();

		internal Sequence()
		{
			ease = Ease.Linear;
			DOTween.Add(this);
		}

		internal override void Startup() { }

		/// <summary>Plays the appended tweens one after another.</summary>
		internal override void Apply(float t)
		{
			float local = LoopFactor(t) * duration, begin = 0;
			foreach (Tween tween in mTweens)
			{
				if (local <= begin) break;
				if (!tween.isKilled) tween.Advance(Math.Min(local - begin, tween.fullDuration) - tween.elapsed);
				begin += tween.fullDuration;
			}
		}
	}

	/// <summary>The persistent component that runs every tween each frame.</summary>
	public class DOTweenComponent : MonoBehaviour
	{
		internal readonly List<Tween> mTweens = new List<Tween>();

		void Update()
		{
			foreach (Tween t in mTweens.ToArray())
			{
				if (t.Advance(Time.deltaTime)) mTweens.Remove(t);
			}
		}
	}

	public class DOTween
	{
		static DOTweenComponent mComponent;

		internal static void Add(Tween tween)
		{
			if (mComponent == null)
			{
				var go = new GameObject("[DOTween]");
				UnityEngine.Object.DontDestroyOnLoad(go);
				mComponent = go.AddComponent<DOTweenComponent>();
			}
			mComponent.mTweens.Add(tween);
		}

		public static Sequence Sequence() { return new Sequence(); }

		public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
		{
			return new ValueTweener(null, () => new Vector3(getter(), 0, 0), v => setter((int)Math.Round(v.x)), new Vector3(endValue, 0, 0), duration);
		}

		internal static Tweener To(Component target, Func<Vector3> getter, Action<Vector3> setter, Vector3 end, float duration)
		{
			return new ValueTweener(target, getter, setter, end, duration);
		}

		internal static void Remove(Tween tween) { mComponent.mTweens.Remove(tween); }
	}

	public static class ShortcutExtensions
	{
		/// <summary>
		/// This stub ignores snapping; DOTween rounds the moved values to whole numbers when
		/// snapping is true.
		/// </summary>
		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return DOTween.To(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);
		}

		/// <summary>
		/// This stub ignores snapping, unlike DOTween, which rounds to whole numbers when it is
		/// true.
		/// </summary>
		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return DOTween.To(target, () => new Vector3(target.localPosition.x, 0, 0), v => target.localPosition.x = v.x, new Vector3(endValue, 0, 0), duration);
		}

		/// <summary>
		/// This stub ignores snapping, unlike DOTween, which rounds to whole numbers when it is
		/// true.
		/// </summary>
		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return DOTween.To(target, () => new Vector3(target.localPosition.y, 0, 0), v => target.localPosition.y = v.x, new Vector3(endValue, 0, 0), duration);
		}

		public static Tweener DOScale(this Transform target, float endValue, float duration)
		{
			return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
		}

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return DOTween.To(target, () => target.localScale, v => target.localScale = v, endValue, duration);
		}

		public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration)
		{
			return DOTween.To(target, () => target.localEulerAngles, v => target.localEulerAngles = v, endValue, duration);
		}

		/// <summary>Moves to the end value in numJumps hops of jumpPower height.</summary>
		public static Sequence DOLocalJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
		{
			// This stub ignores snapping, where DOTween rounds the moved values to whole numbers
			// when it is true.
			var jump = new ValueTweener(target, () => target.localPosition, v => target.localPosition = v, endValue, duration,
				(from, to, f) => from + (to - from) * f + new Vector3(0, jumpPower * Math.Abs((float)Math.Sin(Math.PI * numJumps * f)), 0));
			return DOTween.Sequence().Append(jump);
		}

		/// <summary>Shakes around the start position, weaker as it goes, and ends where it began.</summary>
		public static Tweener DOShakePosition(this Transform target, float duration, float strength = 1)
		{
			var shake = new ValueTweener(target, () => target.localPosition, v => target.localPosition = v, Vector3.zero, duration,
				(from, to, f) => f >= 1 ? from : from + new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), 0) * strength * (1 - f));
			shake.isRelative = true;
			shake.ease = Ease.Linear;
			return shake;
		}
	}

	public static class TweenExtensions
	{
		public static void Kill(this Tween t, bool complete = false)
		{
			if (t.isKilled) return;
			if (complete)
			{
				t.Advance(float.MaxValue / 2);
				return;
			}
			t.isKilled = true;
		}

		/// <summary>
		/// Does nothing in this stub, because every tween here starts running from the moment it is
		/// created; in DOTween, Play starts or resumes a paused tween.
		/// </summary>
		public static T Play<T>(this T t) where T : Tween { return t; }
	}

	public static class TweenSettingsExtensions
	{
		public static Sequence Append(this Sequence s, Tween t)
		{
			DOTween.Remove(t);
			s.mTweens.Add(t);
			s.duration += t.fullDuration;
			return s;
		}

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }

		public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }

		public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }

		public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops; return t; }

		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
		{
			t.loops = loops;
			t.loopType = loopType;
			return t;
		}

		public static T SetRelative<T>(this T t) where T : Tween { return t.SetRelative(true); }

		public static T SetRelative<T>(this T t, bool isRelative) where T : Tween { t.isRelative = isRelative; return t; }
	}
}
