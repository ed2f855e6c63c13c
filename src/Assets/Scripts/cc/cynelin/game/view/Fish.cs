/*
 * Fish is the player fish view. init puts its sprite on the "Player" sorting layer and attaches
 * and binds a FishController. setAnimc switches the fish to a numbered skin: it replaces the
 * sprite, rebuilds the trigger collider and swaps the animator controller, all loaded from
 * Resources.
 */
using System;
using UnityEngine;
using dramenex.view;
using cc.cynelin.game.controller;

namespace cc.cynelin.game.view
{
	public class Fish : View
	{
		public Fish(string asset)
            : base(asset)
		{
		}

		protected override void init()
		{
			base.init();

			SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
			renderer.sortingLayerName = "Player";

			go.AddComponent<FishController>();
			bundController();
		}

        public void setAnimc(int index)
        {
            // For example, index 2 loads Texture/fish/fish_2 here and Animations/FishAnim_2 below.
            string asset = "Texture/fish/fish_" + index;
            go.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(asset);

			// A PolygonCollider2D takes its outline from the current sprite when it is added, so
			// the old collider is removed and a new one is added after the sprite swap.
			// DestroyImmediate removes the old one at once instead of at the end of the frame.
			PolygonCollider2D collider = go.GetComponent<PolygonCollider2D>();
			if (collider != null)
			{
				UnityEngine.Object.DestroyImmediate(collider);
			}
			
			collider = go.AddComponent<PolygonCollider2D>();
			collider.isTrigger = true;

            asset = "Animations/FishAnim_" + index;
            go.GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>(asset);
        }
	}
}
