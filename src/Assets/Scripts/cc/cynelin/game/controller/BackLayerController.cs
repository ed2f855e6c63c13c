/*
 * Creates parallax by moving six background layers, children back_0 to back_5, against the
 * camera's horizontal motion each frame; higher indices move more.
 */
using UnityEngine;
using dramenex.controller;

namespace cc.cynelin.game.controller
{
	public class BackLayerController:ControllerBase
	{
		private Transform[] backs;
		private float parallaxScale;
		private float parallaxRaductionFactor;
		private float smoothing;
		private Transform cam;
		private Vector3 prevCamPos;

		protected override void init(){
			
			smoothing=8f;
			parallaxScale=0.5f;
			parallaxRaductionFactor=0.5f;
			cam=Camera.main.transform;
			backs=new Transform[6];
			int len=backs.Length;
			for (int i = 0; i<len; i++) {
				backs [i] = this.transform.Find ("back_"+i);
				print ("backs_" + i + ":" + backs [i]);
			}

			prevCamPos=cam.position;
		}


		protected override void Update ()
		{
			// If the camera moves right by 2, parallax is -1, and layer i targets a shift of
			// -1*(i*0.5+1), for example -2 for back_2.
			float parallax=(prevCamPos.x-cam.position.x)*parallaxScale;
		
			int s=backs.Length;
			Vector3 v=new Vector3();
			for(int i=0;i<s;i++){
				Transform backgroundTran=backs[i];
				float backgroundTargetPosX=backgroundTran.position.x+parallax*(i*parallaxRaductionFactor+1);
				v.Set (backgroundTargetPosX, backgroundTran.position.y, backgroundTran.position.z);
				// The lerp by 8*deltaTime covers only part of that shift in each frame.
				backgroundTran.position=Vector3.Lerp(backgroundTran.position,v,smoothing*Time.deltaTime);
			}
			prevCamPos=cam.position;
		}
	}
}
