/*
 * Controller whose init calls CreateWaterPlane only when the object has no MeshFilter.
 */
using UnityEngine;
using dramenex.controller;

namespace cc.cynelin.game.controller {
	public class WaterController : ControllerBase {
		public WaterController() : base() {}

		protected override void init() {
			if (GetComponent<MeshFilter>() == null) {
				CreateWaterPlane();
			}
		}

		public void CreateWaterPlane() {
		}
	}
}
