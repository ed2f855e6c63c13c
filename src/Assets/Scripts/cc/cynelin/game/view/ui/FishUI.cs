/*
 * FishUI is the fish selection screen. init wraps the ScrollRect child in a UI and fills it with
 * one FishItem per entry of GameManager.fishList. It then attaches, binds and initializes a
 * FishUIController. Items stay in list order, so items[i] shows Texture/fish/fish_i.
 */
using UnityEngine;
using UnityEngine.UI;
using dramenex.ui;
using cc.cynelin.game.manager;
using cc.cynelin.game.view.item;
using cc.cynelin.game.controller;

namespace cc.cynelin.game.view.ui
{
	public class FishUI : UI
	{
		public Text starText;
		public Text scoreText;

		public FishItem[] items;
		public UI ScrollRect;

		public FishUI()
			: base(false)
		{
			asset = "Prefabs/FishUI";
		}

		protected override void init()
		{
			base.init();

			GameObject obj = go.transform.Find("ScrollRect").gameObject;
			// The (object) cast picks the constructor overload that takes an object rather than
			// the string overload.
			ScrollRect = new UI((object)obj);

			initItem();

			go.AddComponent<FishUIController>();
			bundController();
			controller.initialize();
		}

		private void initItem()
		{
			int[] list = GameManager.fishList;
			string name = string.Empty;
			items = new FishItem[list.Length];

			FishItem item;
			Image image;
			for (int i = 0; i < items.Length; i++)
			{
				name = "Texture/fish/fish_" + i;
				// Items sit 110 units apart along x; for example, i = 3 gives x = 330.
				float x = i * 110;
				
				// An entry of 1 picks the FishItem1 prefab; any other value picks the plain
				// FishItem prefab.
				if (list[i] == 1)
				{
					item = new FishItem("Prefabs/FishItem1");
				}
				else
				{
					item = new FishItem("Prefabs/FishItem");
				}
				
				image = item.go.GetComponent<Image>();
				image.sprite = Resources.Load<Sprite>(name);
				image.SetNativeSize();

				item.transform.position = new Vector2(x, 0);

				ScrollRect.addChild(item);

				items[i] = item;
			}
		}
	}
}
