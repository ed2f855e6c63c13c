/*
 * Floats its object back and forth forever. Start tweens the position to position plus m_floating
 * over m_twTime and loops endlessly (-1), using Yoyo by default. SetUpdate(true) runs the tween on
 * unscaled time, so it keeps moving when Time.timeScale is 0.
 */
using UnityEngine;
using UnityEngine.UI;
using dramenex.core;
using DG.Tweening;

namespace dramenex.utils.tween{
	public class DOTweenFloating:BehaviourBase {
		public LoopType loopType=LoopType.Yoyo;
		public Ease easeType=Ease.Linear;
		public Vector3 m_floating;
		public float m_twTime=1;
		private Tweener tweener;
		protected override void Start(){
			Vector3 vec ;

			RectTransform cRect=this.transform as RectTransform;
			if(cRect!=null){
				vec=cRect.position;
				vec+=m_floating;
				tweener = cRect.DOMove(vec,m_twTime);
			}else{
				vec=transform.position;
				vec += m_floating;
				tweener = transform.DOMove(vec,m_twTime);
			}

			tweener.SetUpdate(true);

			tweener.SetLoops(-1,loopType);
			tweener.SetEase(easeType);

			tweener.Play ();
		}
	}
}
