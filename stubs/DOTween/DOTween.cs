// Small working replacement for DOTween (DG.Tweening): tweens of a Transform's position and scale,
// advanced each frame by a MonoBehaviour that the replacement adds itself, with loops and callbacks.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public enum LoopType { Restart, Yoyo, Incremental }
	public enum Ease { Linear }
	public delegate void TweenCallback();

	public class Tweener
	{
		readonly Transform target;
		readonly Vector3 from, to;
		readonly Action<Vector3> setter;
		readonly float duration;
		float elapsed;
		int loops = 1;
		LoopType loopType;
		TweenCallback onComplete;

		internal Tweener(Transform target, Vector3 from, Vector3 to, float duration, Action<Vector3> setter)
		{
			this.target = target;
			this.from = from;
			this.to = to;
			this.duration = duration;
			this.setter = setter;
			TweenRunner.add(this);
		}

		// a tween plays from its creation, with the one ease, Linear; there is no time scale to be independent of
		public Tweener SetUpdate(bool isIndependentUpdate) => this;
		public Tweener SetEase(Ease ease) => this;
		public Tweener Play() => this;
		public Tweener SetLoops(int loops, LoopType loopType) { this.loops = loops; this.loopType = loopType; return this; }
		public Tweener OnComplete(TweenCallback action) { onComplete = action; return this; }

		// false once the tween is over: its loops done (-1 loops forever) or its target destroyed
		internal bool advance(float dt)
		{
			if (!target)
				return false;
			elapsed += dt;
			bool over = loops >= 0 && elapsed >= duration * loops;
			float position = over ? loops : elapsed / duration;
			int loop = over ? loops - 1 : (int)position;
			float t = position - loop;
			if (loopType == LoopType.Incremental)
				setter(from + (to - from) * (loop + t));
			else
				setter(Vector3.LerpUnclamped(from, to, loopType == LoopType.Yoyo && loop % 2 == 1 ? 1 - t : t));
			if (over)
				onComplete?.Invoke();
			return !over;
		}
	}

	class TweenRunner : MonoBehaviour
	{
		static TweenRunner instance;
		readonly List<Tweener> tweens = new List<Tweener>();

		internal static void add(Tweener tween)
		{
			if (!instance)
				instance = new GameObject("[DOTween]").AddComponent<TweenRunner>();
			instance.tweens.Add(tween);
		}

		void Update()
		{
			foreach (Tweener tween in tweens.ToArray())
				if (!tween.advance(Time.deltaTime))
					tweens.Remove(tween);
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration) =>
			new Tweener(target, target.position, endValue, duration, v => target.position = v);

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
			new Tweener(target, target.localScale, endValue, duration, v => target.localScale = v);
	}
}
