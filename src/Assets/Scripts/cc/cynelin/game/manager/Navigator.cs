/*
 * Screen navigator kept as a single instance. init registers the game and four UI objects under
 * their prefab paths. Flow moves from the current state to a requested one: the INIT state always
 * goes to GAME, which opens the game and then flows on to START_UI. Each UI state closes the
 * previously shown UI before opening the new one and keeps it in the static ui field for other
 * code to read.
 */
namespace cc.cynelin.game.manager {
    using dramenex.ui;
    using cc.cynelin.game.view;
    using cc.cynelin.game.view.ui;
    using UnityEngine;
    using UnityEngine.UI;
    using dramenex.manager;

    public class Navigator : NavigatorManager{
        public const string INIT = "init";
        public const string LOGO = "Window/Logo";
        public const string MAIN = "Window/Main/MainWin";
        public const string GAME = "Prefabs/Game";
        public const string START_UI = "Prefabs/StartUI";
        public const string GAME_UI = "Prefabs/GameUI";
        public const string OVER_UI = "Prefabs/OverUI";
        public const string FISH_UI = "Prefabs/FishUI";

        /// <summary>
        /// Logs an error if a second instance is built, then replaces the stored instance anyway
        /// and runs create().
        /// </summary>
        private Navigator() {
            if (_instance != null) {
                Debug.LogError("Navigator is only");
            }
            _instance = this;
            create();
        }

		private static Navigator _instance = null;
		public static Navigator getInstance() {
			if (_instance != null) {
				return _instance;
			}
			return new Navigator();
		}

        protected override void init() {
            Debug.Log("init Navigator");
            current = INIT;

			ObjectManager.addObject(GAME, new Game());
			ObjectManager.addObject(START_UI, new StartUI());
			ObjectManager.addObject(GAME_UI, new GameUI());
			ObjectManager.addObject(OVER_UI, new OverUI());
			ObjectManager.addObject(FISH_UI, new FishUI());
        }

        public static UI ui;

        public string current {
            get { return m_current.ToString(); }
            set { m_current = value; }
        }

		public static string currentUI;

        public static void Flow() {
			getInstance().flow(null, null);
        }
        public static void Flow(string type) {
			getInstance().flow(type, null);
        }
        public static void Flow(string type, object[] param) {
            getInstance().flow(type, param);
        }

        /// <summary>
        /// A call targeting the current state with no params is ignored. From INIT or FISH_UI the
        /// target is forced to GAME whatever type says, so Flow() with no type starts at GAME. From
        /// every other listed state the requested type becomes current.
        /// </summary>
        protected override void flow(string type, object[] param) {
			if (current == type && param == null) {
				return;
			}
            switch (current) {
                case INIT:
                    current = GAME;
                    show(param);
					break;
				case GAME:
					current = type;
					show(param);
					break;
				case START_UI:
					current = type;
					show(param);
					break;
				case GAME_UI:
					current = type;
					show(param);
					break;
				case OVER_UI:
					current = type;
					show(param);
					break;
				case FISH_UI:
					current = GAME;
					show(param);
					break;
            }
        }

        protected override void show(object[] param) {
            switch (current) {
				case LOGO:
					break;
				// Opening the game then immediately calls Flow(START_UI). Because current is now
				// GAME, that call takes the GAME branch and shows the start UI.
				case GAME:
					open(current, param);
					Flow(START_UI);
					break;
				case START_UI:
					showUI(param);
					break;
				case GAME_UI:
					showUI(param);
					break;
				case OVER_UI:
					showUI(param);
					break;
				case FISH_UI:
					showUI(param);
					break;
            }
        }

        /// <summary>
        /// Closes the old UI by its asset path before opening the one for current, so at most one
        /// UI is held in Navigator.ui.
        /// </summary>
        protected void showUI(object[] param) {
            UI ui = Navigator.ui;
            if (ui != null) {
                close(ui.getAsset().ToString());
                ui = null;
            }
            ui = open(current, param) as UI;
            Navigator.ui = ui;
        }
    }
}
