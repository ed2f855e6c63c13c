/*
 * Moves the player fish through water and air. Update uses a linecast to the waterCheck child on
 * the Water layer to test whether the fish is under water, sets the extra vertical force for that
 * medium and stores taps. FixedUpdate consumes the tap, applies impulses and forces, caps vertical
 * speed and tilts the body toward its motion. Touching a balloon kills the fish, and once the dead
 * animation finishes the balloon goes to GameManager.boom. Touching a star passes the star to
 * GameManager.starBoom.
 */
using UnityEngine;
using cc.cynelin.game.manager;
using cc.cynelin.game.view;
using dramenex.controller;
using dramenex.view;
using dramenex.game.water;

namespace cc.cynelin.game.controller
{
	public class FishController:ControllerBase {

		public float m_BaseSpeed=4;
		public float m_JumpSpeed=6;
		public float max_Speed=4; //限制最大速度上下限制
		private float forwardMovementSpeed=2;//水平速度，只限制进去水中的时候
		public float jumpForce;//跳动力
		public float force=9.81f;
		public float max_Force=4.905f;//最大跳动力
		public float gravity=4.905f;//重力
		private bool m_vertexed=false; //深水中
		private bool m_jumpUp=false;  //跳动向上
		private bool m_jumpDown=false; //跳动向下
		private bool m_Watered=false; //水中
		private bool m_touch=false; //touch水面
		private bool m_Uped=false; //向上力过了
		private bool m_Downed=false; //向下力过了
		private bool m_tapped=false; //Update中的点击，留给FixedUpdate
		private Transform m_WaterCheck;
		private Rigidbody2D m_rigidbody; 
		private Animator m_anim;
		private bool dead=false;
		protected Balloon ball;
		protected override void init(){
			m_WaterCheck = this.transform.Find ("waterCheck");
			m_rigidbody=this.GetComponent<Rigidbody2D> ();
			m_anim=this.GetComponent<Animator> ();
			initialize ();
		}

		/// <summary>
		/// Puts the fish back at (0,2,-1), level, with normal gravity and a forward speed of 2. The
		/// water and jump-phase flags keep their current values.
		/// </summary>
		public override void initialize(){
			dead = false;
			m_jumpDown = false;
			m_jumpUp = false;
			this.transform.position = new Vector3(0,2,-1);
			m_rigidbody.rotation = 0;
			m_rigidbody.gravityScale = 1;
			m_rigidbody.velocity = new Vector2 (forwardMovementSpeed,0);
		}
	

		protected override void  Update (){
			if (dead) {
				return;
			} 
			Vector2 p2 = new Vector2(this.transform.position.x,this.transform.position.y + 0.4f);
			// The line starts 0.4 above the body and ends at waterCheck, so it reports water as
			// soon as the check point goes under the surface.
			bool watered = Physics2D.Linecast (p2,m_WaterCheck.position,1<<LayerMask.NameToLayer("Water"));
			if (watered != m_Watered) {
				m_Watered=watered;//记录状态
				// With force 9.81 this gives 14.715 in water and 4.905 in air, applied upward on
				// top of the body's own gravity.
				gravity=m_Watered?force*1.5f:force*0.5f;
				m_touch=true;
			}
			// Taps are OR'd in, so a tap seen between two physics steps is not lost; FixedUpdate
			// clears the flag.
			m_tapped=m_tapped||Input.GetMouseButtonDown (0);
			m_anim.SetBool ("watered",m_Watered);
			m_anim.SetFloat ("V",m_rigidbody.velocity.y);
		}

		protected override void FixedUpdate ()
		{

			if (!dead) {
				
				bool jump=m_tapped;
				m_tapped=false;

				// A tap made before the game starts is discarded, not queued.
				jump=jump&&GameManager.played;

				float move_f = gravity * m_rigidbody.mass;

				float j_f=0;


				if (m_Watered) {
					// When a dive has turned upward (velocity y >= 0), the jump speed cap ends and
					// m_Downed clears. The air branch mirrors this for a rise that has peaked.
					if (m_rigidbody.velocity.y >= 0 && m_Downed) {
						if (m_Downed) {
							max_Speed = m_BaseSpeed;
							m_Downed=false;

						}
					}
				} else {

					if (m_rigidbody.velocity.y <= 0 && m_Uped) {
						if (m_Uped) {
							max_Speed = m_BaseSpeed;
							m_Uped=false;
						}
					} 
				}

				//减低最大速度
				if (Mathf.Abs(m_rigidbody.velocity.y) > max_Speed) {
					// Example: with max_Speed 4, a vertical speed of -6 becomes -4, and x is left
					// unchanged.
					m_rigidbody.velocity = new Vector2(m_rigidbody.velocity.x, Mathf.Sign(m_rigidbody.velocity.y) * max_Speed);
				}

				// A tap in water means jump up, and a tap in air means dive down.
				if (jump) {
					m_touch=false;

					if (m_Watered) {
						m_jumpUp = true;
						m_jumpDown = false;
					} else {
						m_jumpUp = false;
						m_jumpDown = true;
					}
	
				} 

				if (m_Watered) {
					if (m_jumpUp) {
						// While an earlier dive is still marked, the jump is added as a steady
						// force of 0.75*force each step instead of an impulse, until m_Downed
						// clears.
						if (m_Downed) {
							j_f=force*0.75f;
						} else {
							m_jumpUp = false;
							m_rigidbody.AddForce (new Vector2 (0, max_Force), ForceMode2D.Impulse);
							max_Speed = m_JumpSpeed;//限制最大速度
							m_Uped=true;

						}
					} else {
						if (!m_Downed) {
							// With no jump pending, each step with no dive marked adds a small
							// upward impulse and marks an upward phase. The air branch pushes down
							// in the same way.
							m_rigidbody.AddForce (new Vector2 (0, 0.1f), ForceMode2D.Impulse);
							m_Uped=true;
						}
					}
					
				} else {
					if (m_jumpDown) {
						if (m_Uped) {
							j_f=-force*0.75f;
						} else {
							m_jumpDown = false;
							m_rigidbody.AddForce (new Vector2 (0, -max_Force), ForceMode2D.Impulse);
							max_Speed = m_JumpSpeed;//限制最大速度
							m_Downed=true;

						}
					}else {
						if (!m_Uped) {
							m_rigidbody.AddForce (new Vector2 (0, -0.1f), ForceMode2D.Impulse);
							m_Downed=true;
						}
					}
				}

				move_f+= j_f;

				m_rigidbody.AddForce(Vector3.up * move_f);

				// Tilt angle is atan2(vy, 3) in degrees, so vy 3 gives 45 degrees. The lerp rate
				// is half the gap, so larger gaps turn faster.
				float angle = Mathf.Atan2 (m_rigidbody.velocity.y, 3f) * 180 / Mathf.PI;
				float ang=Mathf.Abs(angle-m_rigidbody.rotation);
				float rt=ang*0.5f;
				m_rigidbody.rotation = Mathf.Lerp (m_rigidbody.rotation, angle, rt * Time.deltaTime);
			} else {
				AnimatorStateInfo animatorInfo = m_anim.GetCurrentAnimatorStateInfo(0);
				// Waits until the "dead" state has played through once, that is, normalizedTime is
				// above 1.
				if(animatorInfo.normalizedTime>1 && animatorInfo.IsName("dead")){
					onBooms ();
				}
			}

		}


		public void onBoom(){
		}

		public void onBooms(){
			GameManager.getInstance().boom(ball);
		}


		protected override void OnTriggerEnter2D (Collider2D _collider)
		{
			if (!dead) {
				ControllerBase cb = _collider.GetComponent<ControllerBase> ();
				if (cb == null) 
					return;
				// Pauses the game, freezes the balloon and the fish, and starts the dead
				// animation. The balloon is kept for onBooms.
				if (cb is BalloonController) {
					GameManager.pause ();
					BalloonController bc = cb as BalloonController;
					ball = bc.view as Balloon;
					Rigidbody2D balloonBody = cb.GetComponent<Rigidbody2D> ();
					WaterInObject wo = cb.GetComponent<WaterInObject> ();
					wo.floatinged=false;
					wo.enabled=false;
					balloonBody.gravityScale =0;
					balloonBody.velocity=new Vector2(0f,0f);
					m_rigidbody.gravityScale=0;
					m_rigidbody.velocity=new Vector2(0,0);
					dead=true;
					m_anim.SetBool("dead",dead);
					GameManager.PlayAudio (GameManager.DEAD);
				} else if (cb is StarController) {
					StarController sc=cb as StarController;

					GameManager.getInstance().starBoom(sc.view as cc.cynelin.game.view.Star);
			
				}
			}
		}
	}
}
