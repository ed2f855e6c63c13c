/*
 * Finds its widgets by child path and colors them from GameManager: ResetButton gets backColor and
 * its Face gets faceColor, and the Star/Text counter gets faceColor. It keeps the ScoreText label
 * untinted, and under GameOver the BestScore text (backColor), NewScore and a second Star/Text. It
 * then attaches and binds a GameUIController.
 */
using UnityEngine;
using UnityEngine.UI;
using dramenex.ui;
using cc.cynelin.game.manager;
using cc.cynelin.game.controller;

namespace cc.cynelin.game.view.ui
{
	public class RewardUI : UI
	{
		public Text starText;
		public Text scoreText;
		public Text bestStarText;
		public Text newScoreText;
		public Text bestScoreText;

		public RewardUI()
			: base(false)
		{
		}

		protected override void init()
		{
			base.init();
			
			// Transform.Find returns null for a missing path, so the next member access throws if
			// the prefab lacks any of these children.
			GameObject obj = go.transform.Find("ResetButton").gameObject;
			Image image = obj.GetComponent<Image>();
			image.material.color = GameManager.backColor;
			obj = obj.transform.Find("Face").gameObject;
			image = obj.GetComponent<Image>();
			image.material.color = GameManager.faceColor;

			starText = go.transform.Find("Star").Find("Text").GetComponent<Text>();
			starText.material.color = GameManager.faceColor;

			obj = go.transform.Find("ScoreText").gameObject;
			scoreText = obj.GetComponent<Text>();

			obj = go.transform.Find("GameOver").gameObject;
			bestScoreText = obj.transform.Find("BestScore").GetComponent<Text>();
			bestScoreText.material.color = GameManager.backColor;
			newScoreText = obj.transform.Find("NewScore").GetComponent<Text>();
			bestStarText = obj.transform.Find("Star").Find("Text").GetComponent<Text>();
			
			go.AddComponent<GameUIController>();
			bundController();
		}
	}
}
