/*
 * Game is the root game view, and its asset is set to "Prefabs/Game". init first runs
 * GameManager.load, then creates the player fish, adds a CameraController to the main camera, and
 * initializes the scene's Water2D before GameManager.setMaterial and adding a GameController. The
 * player and the water are stored both here and on the GameManager instance, and dispose clears
 * both places.
 */
using UnityEngine;
using dramenex.view;
using dramenex.game.water;
using cc.cynelin.game.manager;
using cc.cynelin.game.controller;

namespace cc.cynelin.game.view
{
	public class Game : View
	{
		public Fish player;
        public Water2D water;

		public Game()
			: base(false)
		{
			asset = "Prefabs/Game";
		}

		protected override void init()
		{
			base.init();

			// The load runs before initPlayer reads GameManager.fishIndex.
			GameManager.load();

			initPlayer();
			initCamera();
            initWater();

            GameManager.setMaterial();

			go.AddComponent<GameController>();
		}

        protected override void dispose()
        {
            base.dispose();

            player = null;
            water = null;

            GameManager.getInstance().player = null;
            GameManager.getInstance().water = null;
        }

		private void initPlayer()
		{
			player = new Fish("Prefabs/Fish");
			player.setAnimc(GameManager.fishIndex);

			GameManager.getInstance().player = player;

			addChild(player);
		}

		private void initCamera()
		{
			GameObject cObj = Camera.main.gameObject;
			cObj.AddComponent<CameraController>();
		}

        private void initWater()
        {
            // This needs an object named WaterPlane in the scene. If there is none, Find returns
            // null and GetComponent throws.
            water = GameObject.Find("WaterPlane").GetComponent<Water2D>();
            water.initialize();
            GameManager.getInstance().water = water;
        }

		private void initUI()
		{
			Navigator.Flow(Navigator.START_UI);
		}
	}
}
