/*
 * A view built from a given asset; its init attaches a StarController and binds it through
 * bundController.
 */
using UnityEngine;
using dramenex.view;
using dramenex.controller;
using cc.cynelin.game.controller;

namespace cc.cynelin.game.view
{
	public class Star : View
	{
		public Star(string asset)
			: base(asset)
		{
		}

		protected override void init()
		{
			base.init();

			go.AddComponent<StarController>();
			bundController();
		}
	}
}
