/*
 * Keeps the camera on the object tagged Player, along x only. Before play starts it holds the x
 * offset recorded in init. During play it eases toward the player's x plus 3, or plus 1 while
 * paused, so the player sits left of the view centre.
 */
using UnityEngine;
using cc.cynelin.game.manager;
using dramenex.controller;

namespace cc.cynelin.game.controller
{
	public class CameraController:ControllerBase {

		private Vector2 maxRange;
		private Vector2 minRange;
		private Transform target;
		private float distanceToTarget;

		private float xMargin = 2f;
		private float yMargin = 2f;

		private float xSmooth = 1f;
		private float ySmooth = 1f;

		protected override void init(){
			maxRange = new Vector2 (5f, 5f);
			minRange = new Vector2 (-5f, 2f);
			target = GameObject.FindGameObjectWithTag("Player").transform;	
			// This offset is recorded once and restored by follow and initialize, so the starting
			// layout depends on where the scene places camera and player.
			distanceToTarget = this.transform.position.x - target.transform.position.x;
		}

		bool checkXMargin()
		{
	
			// Returns true when the camera is more than xMargin away from a point 6.5 units to the
			// right of the target.
			float off=this.transform.position.x - (target.position.x+6.5f);
			off=off>0?off:-off;
			return off > xMargin;
		}

		bool checkYMargin ()
		{
			float off=this.transform.position.y - target.position.y;
			off=off>0?off:-off;
			return off > yMargin;
		}


		protected override void FixedUpdate ()
		{
			if (!GameManager.played) {
				follow ();
			} else {
				trackTarget ();
			}
		}

		public override void initialize(){
			float target_x=target.position.x;
			Vector3 v_cur=this.transform.position;
			v_cur.x = target_x + distanceToTarget;
			this.transform.position=v_cur;
		}

		private void follow(){
			float target_x=target.position.x;
			Vector3 v_cur=this.transform.position;
			v_cur.x = target_x + distanceToTarget;
			this.transform.position=v_cur;
		}

		private void trackTarget(){
			float targetX = this.transform.position.x;

			if (GameManager.paused) {
				targetX = Mathf.Lerp (this.transform.position.x, target.position.x+1, xSmooth * Time.deltaTime);

			} else {
				// Example: camera at 10, target at 5 and a step of 0.02 give 10 + (8-10)*0.02 =
				// 9.96.
				targetX = Mathf.Lerp (this.transform.position.x, target.position.x+3, xSmooth * Time.deltaTime);
			}
			this.transform.position = new Vector3(targetX, this.transform.position.y, this.transform.position.z);
		}
	}
}
