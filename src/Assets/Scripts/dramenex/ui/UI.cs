/*
 * View whose GameObject is given a RectTransform at init, and which parents children with their
 * scale reset.
 */
using UnityEngine;
using UnityEngine.UI;
using dramenex.view;

namespace dramenex.ui {
	public class UI : View {
		#region  def param

		public RectTransform rectTransform;
		#endregion


		#region  構築
		public UI():base() {
		}
		
		public UI(bool auto):base(auto) {
		}
		
		public UI(object asset):base(asset) {
		}
		#endregion


		#region  protected

		protected override void init() {
			base.init();

			rectTransform = go.transform as RectTransform;
			if (rectTransform == null) {
				// Adding a RectTransform replaces the GameObject's plain Transform.
				rectTransform = go.AddComponent<RectTransform>();
			}
		}

		public override void addChildTransform(Transform child) {
			RectTransform t = child.transform as RectTransform;
			t.parent = go.transform;
			// Setting parent keeps world scale, so local scale is reset to one.
			t.localScale = Vector3.one;
		}
		#endregion
	}
}
