/*
 * An empty view: its constructor and init add nothing to the View base behavior.
 */
using UnityEngine;
using dramenex.view;
using cc.cynelin.game.manager;
using cc.cynelin.game.controller;

namespace cc.cynelin.game.view
{
	public class MainView : View
	{
		public MainView() 
		{
		}

		protected override void init()
		{
			base.init();
		}
	}
}
