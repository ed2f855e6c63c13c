/*
 * A UI element built from a given prefab path, with no added behavior.
 */
using UnityEngine;
using UnityEngine.UI;
using dramenex.ui;
using dramenex.controller;

namespace cc.cynelin.game.view.item
{
	public class FishItem : UI
	{
		public FishItem(string asset)
			: base(asset)
		{
		}
	}
}
