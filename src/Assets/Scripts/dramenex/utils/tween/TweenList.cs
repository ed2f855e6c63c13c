using UnityEngine;
using DG.Tweening;

namespace dramenex.utils.tween{
	public class TweenList{

		// from "from" back to the object's own scale, yo-yo "loops" times, then onComplete
		public static void fromScale(GameObject go, float time, int loops, Vector3 from, TweenCallback onComplete){
			Vector3 to = go.transform.localScale;
			go.transform.localScale = from;
			// With an even loops count the object ends at from, not its own scale.
			go.transform.DOScale(to, time).SetLoops(loops, LoopType.Yoyo).OnComplete(onComplete);
		}
	}
}
