/*
 * Builds the "Prefabs/StartUI" layout and tints the FishButton image with GameManager.backColor,
 * its Face child with faceColor, and the Touch/Text label with backColor. It then attaches and
 * binds a StartUIController.
 */
using UnityEngine;
using UnityEngine.UI;
using dramenex.ui;
using cc.cynelin.game.manager;
using cc.cynelin.game.controller;

namespace cc.cynelin.game.view.ui
{
	public class StartUI : UI
	{
		public StartUI()
			: base(false)
		{
			asset = "Prefabs/StartUI";
		}

		protected override void init()
		{
			base.init();

			GameObject obj = go.transform.Find("FishButton").gameObject;
			Image image = obj.GetComponent<Image>();
			// Setting material.color changes the material object itself, so every graphic sharing
			// that material takes the color.
			image.material.color = GameManager.backColor;
			obj = obj.transform.Find("Face").gameObject;
			image = obj.GetComponent<Image>();
			image.material.color = GameManager.faceColor;

			Text text = go.transform.Find("Touch").Find("Text").GetComponent<Text>();
			text.material.color = GameManager.backColor;

			go.AddComponent<StartUIController>();
			bundController();
		}
	}
}
