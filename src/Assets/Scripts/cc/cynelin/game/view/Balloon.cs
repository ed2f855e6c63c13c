/*
 * Balloon is a game view over a prefab instance. init caches the SpriteRenderer on the root object
 * and the one on its child named "item". initialize adds a BalloonController only if none is
 * attached yet, binds it through bundController, and then initializes and enables it.
 */
using UnityEngine;
using dramenex.view;
using cc.cynelin.game.manager;
using cc.cynelin.game.controller;

namespace cc.cynelin.game.view
{
	public class Balloon : View
	{
		public TYPE type;
		public bool overed;
        public SpriteRenderer sRenderer, faceSRenderer;

		public Balloon(string asset)
            :base(asset)
		{
		}

		protected override void init()
		{
			base.init();

			sRenderer = go.GetComponent<SpriteRenderer>();
            faceSRenderer = go.transform.Find("item").gameObject.GetComponent<SpriteRenderer>();
		}

		public override void initialize()
		{
            if (go.GetComponent<BalloonController>() == null)
            {
                go.AddComponent<BalloonController>();
            }
			bundController();

            // If binding left no controller, the initialize and enable steps are skipped.
            if (controller != null)
            {
                controller.initialize();
                controller.enabled = true;
            }
		}

		/// <summary>
		/// NORMAL starts at 0, so NUM equals the count of real types (3); NONE at -1 sits outside
		/// that range.
		/// </summary>
		public enum TYPE
		{
			NONE = -1,
			NORMAL,
			MOVE,
			LEAVE,
			NUM
		}
	}
}
