/*
 * Start-menu controller that starts a run either from a click on the object's own Button or from a
 * left mouse press seen in Update while GameManager.played is false. Starting hides this menu,
 * activates the sibling GameUI under the same parent and calls GameManager.start. Child buttons
 * listed in init are wired to OnClick, which acts on names.
 */
using UnityEngine;
using UnityEngine.UI;
using dramenex.controller;
using cc.cynelin.game.manager;

namespace cc.cynelin.game.controller {
	public class StartMenuController : ControllerBase {

		public StartMenuController() : base() { }

		protected override void init() {
			Transform t_transfom;
			string[] names = { "StarButton" };
			foreach (string name in names) {
				if (name == null) {
					continue;
				}
				t_transfom = transform.Find(name);
				if (t_transfom == null) {
					continue;
				}

				Button btn = t_transfom.gameObject.GetComponent<Button>();
				btn.onClick.AddListener( () => { OnClick(t_transfom.gameObject); });
			}

			GameObject g = gameObject;
			Button btn1 = g.GetComponent<Button>();
			btn1.onClick.AddListener(() => { onToucth(); });

		}

		void OnClick(GameObject btn) {
			Debug.Log("itemOnClick:" + btn.name);
			// Only the name StartButton is handled; any other name is just logged.
			switch(btn.name) {
				case "StartButton":
                    onStart();
                    break;
			}
		}

		protected override void Update() {
			// Polling stops once start() sets played, so later presses during the run do not call
			// onStart again.
			bool t = GameManager.played;
			if (!t) {
				bool mouse = Input.GetMouseButtonDown(0);
				if (mouse) {
					onStart();
				}
			}
		}

		void onToucth() {
			onStart();
		}

		void onStart() {
			this.gameObject.SetActive(false);
			transform.parent.Find("GameUI").gameObject.SetActive(true);
			GameManager.start();
		}

        /// <summary>
        /// Hides the menu and lets GameManager.reset return pooled objects and restore player,
        /// camera, colors and score.
        /// </summary>
        void onReset()
        {
            this.gameObject.SetActive(false);
            GameManager.reset();
        }
	}
}
