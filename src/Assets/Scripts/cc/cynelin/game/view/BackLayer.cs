/*
 * Layer subclass whose initialize runs the base init, scales the layer object by 5 on x and y,
 * adds a BackLayerController and calls bundController.
 */
using UnityEngine;
using DG.Tweening;
using dramenex.view;
using dramenex.manager;
using cc.cynelin.game.manager;
using cc.cynelin.game.controller;

namespace cc.cynelin.game.view {
	public class BackLayer : Layer {

		public BackLayer (string asset) : base(asset) {}
		
		protected override void init() {
			base.init ();

		}
		
		public override void initialize () {
			base.init ();
			go.transform.localScale = new Vector3 (5, 5, 1);
			go.AddComponent<BackLayerController> ();
			bundController();
		}
	}
}
