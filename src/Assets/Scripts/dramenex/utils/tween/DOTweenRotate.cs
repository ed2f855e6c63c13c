/*
 * Holds the rotation and duration settings for a rotate tween. Start is empty, so no tween is
 * created.
 */
using UnityEngine;
using dramenex.core;
using DG.Tweening;
using UnityEngine.UI;

namespace dramenex.utils.tween{
	public class DOTweenRotate:BehaviourBase{
		public Vector3 m_rotate=new Vector3(0,0,0);
		public float m_time=1f;


		// Use this for initialization
		protected override void Start ()
		{
		}
		 
	}
}
