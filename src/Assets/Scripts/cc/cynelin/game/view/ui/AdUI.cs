/*
 * Builds the "Prefabs/GameUI" layout, the same prefab that GameUI uses. It keeps the star counter
 * text under Star/Text, tinted with GameManager.faceColor, and the ScoreText label. It then
 * attaches and binds a GameUIController.
 */
using UnityEngine;
using UnityEngine.UI;
using dramenex.ui;
using dramenex.controller;
using cc.cynelin.game.manager;
using cc.cynelin.game.controller;

namespace cc.cynelin.game.view.ui
{
	public class AdUI : UI
	{
		public Text starText;
		public Text scoreText;

		public AdUI()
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
			
			obj = go.transform.Find("ScoreText").gameObject;
			scoreText = obj.GetComponent<Text>();

			go.AddComponent<GameUIController>();
			bundController();
		}
	}
}
