/*
 * Drives a balloon in one of two modes taken from its Balloon view. MOVE balloons have no gravity
 * and drift vertically between y -5 and 5. The other type falls under gravity 1 with WaterInObject
 * floating switched on. initialize acts only once the base has set inited and only resets state.
 * Start applies the chosen gravity and enables or disables WaterInObject. Movement happens only
 * while GameManager.played is set and paused is not.
 */
using UnityEngine;
using cc.cynelin.game.manager;
using cc.cynelin.game.view;
using dramenex.controller;
using dramenex.game.water;

namespace cc.cynelin.game.controller
{
	public class BalloonController:ControllerBase
	{
		public static float SPEED_MIN=2f;
		public static float SPEED_MAX=10f;
		public static float LEAVE_SPEED=4f;
		public Balloon.TYPE type;
		public float gravity;
		public bool floatinged;
		public struct Decelerate
		{
			public bool is_active;
			public float speed_base;
			public float dist;
			public float timer;
		}
		public Decelerate decelerate;

		private Rigidbody2D m_rigidbody;
		private WaterInObject wo;

		private float run_speed;

		protected override void  init ()
		{

			m_rigidbody=GetComponent<Rigidbody2D>();
			wo=GetComponent<WaterInObject>();
		}
		public override void initialize(){
			if (inited) {
				
				m_rigidbody.velocity=Vector3.zero;

				Balloon b=this.view as Balloon;
				this.type=b.type;
				if(this.type==Balloon.TYPE.MOVE){
					floatinged=false;
					gravity=0f;
					decelerate.is_active=false;
					decelerate.speed_base=0;
					decelerate.dist=0;
					m_rigidbody.gravityScale=gravity;
					wo.floatinged=floatinged;
				}else{
					floatinged=true;
					wo.floatinged=floatinged;
					gravity=1f;
					m_rigidbody.gravityScale=gravity;
				}

			}

		}
		protected override void Start ()
		{
			wo.enabled=floatinged;
			m_rigidbody.gravityScale=gravity;
		}

		protected override void Update ()
		{
			if(!GameManager.played||GameManager.paused)return;

			// On the first active frame, speed_control runs before decelerate is switched on, so
			// run_speed is still 0 for that frame. From the next frame the balloon moves down at
			// LEAVE_SPEED.
			if (this.type == Balloon.TYPE.MOVE) {
				speed_control ();
				if (!decelerate.is_active) {
					decelerate.is_active = true;
					decelerate.speed_base = -LEAVE_SPEED;
					decelerate.dist = 0f;
					
				}
			}
		}
		protected override void FixedUpdate ()
		{
			if(!GameManager.played||GameManager.paused)return;
			if (this.type == Balloon.TYPE.MOVE) {
				Vector3 pos=this.transform.position;

				// Inside FixedUpdate, Time.deltaTime returns the fixed step, so a speed of 4 at
				// 0.02 s moves the balloon 0.08 units per step.
				float speed_mult = this.run_speed * Time.deltaTime;
				pos.y+=speed_mult;
				this.transform.position=pos;

			}

		}
		private void speed_control ()
		{
			switch (this.type) {
			case Balloon.TYPE.MOVE:
				if (this.decelerate.is_active) {
					this.run_speed = this.decelerate.speed_base ;
					// The sign flips only when the balloon is past a bound and still heading
					// outward. For example, at y -5.1 with speed -4 it turns to +4, which bounces
					// it between -5 and 5.
					if ((this.transform.position.y < -5f && this.run_speed < 0f) || (this.transform.position.y > 5f && this.run_speed > 0f)) {
						this.decelerate.speed_base *= -1f;
					}
					this.decelerate.timer += Time.deltaTime;
				}
				break;
			}
		}
	}
}
