/*
 * Builds the "Prefabs/GameUI" layout and keeps the star counter text found under Star/Text,
 * tinting its material with GameManager.faceColor. It then attaches and binds a GameUIController.
 */
using UnityEngine;
using UnityEngine.UI;
using dramenex.ui;
using dramenex.controller;
using cc.cynelin.game.manager;
using cc.cynelin.game.controller;

namespace cc.cynelin.game.view.ui
{
	public class GameUI : UI
	{
		public Text starText;

		public GameUI()
			: base(false)
		{
			asset = "Prefabs/GameUI";
		}

		protected override void init()
		{
			base.init();

			GameObject obj = go.transform.Find("Star").Find("Text").gameObject;
			starText = obj.GetComponent<Text>();
			starText.material.color = GameManager.faceColor;

			go.AddComponent<GameUIController>();
			bundController();
		}
	}
}
