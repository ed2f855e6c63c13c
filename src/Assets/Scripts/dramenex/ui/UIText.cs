/*
 * UI element that ensures its GameObject has a Text component at init and exposes a write-only
 * text property.
 */
using UnityEngine;
using UnityEngine.UI;

namespace dramenex.ui
{
	public class UIText:UI
	{
		
		#region  def param
		private Text u_text;
		#endregion

		#region  構築
		public UIText():base() {
		}

		public UIText(object asset):base(asset) {
		}
		#endregion

		#region  protected

		protected override void init() {
			base.init();

			if (go.GetComponent<Text>() == null) {
				go.AddComponent<Text>();
			}
			
			u_text = go.GetComponent<Text> ();
		}

	
		
		#endregion
		
		private Text UText{
			get{ return u_text; }
		}
		
		public string text{
			set{
				// Writes made before init finds the Text component are dropped.
				if (u_text != null) {
					u_text.text = value;
				}
			}
		}

	}
}
