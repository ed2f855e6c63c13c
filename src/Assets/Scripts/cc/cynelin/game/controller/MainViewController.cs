/*
 * Handles menu bar clicks by name. Only "Bag" is acted on, calling Navigator.open with an empty
 * name and null.
 */
using UnityEngine;
using dramenex.view;
using cc.cynelin.game.manager;

namespace cc.cynelin.game.controller
{
	public class MainViewController:View
	{
		public void OnMenuBarClick(string name){
			switch (name){
			case "Bag":
				Navigator.getInstance().open(string.Empty,null);
				break;
			}
		}
	}
}
