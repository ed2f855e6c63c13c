/*
 * On init, this controller routes clicks on the Button of its own GameObject, if one exists, to
 * onTouch, which does nothing unless overridden.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace dramenex.controller
{
	public class UIControllerBase : ControllerBase
	{
		protected override void init()
		{
			Button button = gameObject.GetComponent<Button>();
			if (button != null)
			{
				button.onClick.AddListener( () => { onTouch(); } );
			}
		}

		protected virtual void onTouch()
		{}
	}
}
