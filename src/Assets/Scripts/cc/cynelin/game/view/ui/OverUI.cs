/*
 * Builds the "Prefabs/OverUI" layout, the prefab NewFishUI also uses, and then attaches and binds
 * an OverUIController. It keeps RewardButton and the Image beneath it, and tints ResetButton with
 * GameManager.backColor and its Face child with faceColor. It also keeps the GameOver score texts,
 * tinting the best score with backColor.
 */
using UnityEngine;
using UnityEngine.UI;
using dramenex.ui;
using cc.cynelin.game.manager;
using cc.cynelin.game.controller;

namespace cc.cynelin.game.view.ui
{
	public class OverUI : UI
	{
		public Text newScoreText;
		public Text bestScoreText;
		public Image newFish;
		public GameObject rewardButton;

		public OverUI()
			: base(false)
		{
			asset = "Prefabs/OverUI";
		}

		protected override void init()
		{
			base.init();

			rewardButton = go.transform.Find("RewardButton").gameObject;
			newFish = rewardButton.transform.Find("Image").GetComponent<Image>();
			
			GameObject obj = go.transform.Find("ResetButton").gameObject;
			Image image = obj.GetComponent<Image>();
			image.material.color = GameManager.backColor;
			obj = obj.transform.Find("Face").gameObject;
			image = obj.GetComponent<Image>();
			image.material.color = GameManager.faceColor;

			obj = go.transform.Find("GameOver").gameObject;
			bestScoreText = obj.transform.Find("BestScore").GetComponent<Text>();
            bestScoreText.material.color = GameManager.backColor;
			newScoreText = obj.transform.Find("NewScore").GetComponent<Text>();

			go.AddComponent<OverUIController>();
			bundController();
		}
	}
}
