/*
 * Start screen controller. init wires the named child buttons to OnClick, which plays the button
 * sound and then dispatches by the clicked object's name. A touch opens the game UI and starts a
 * run, and the fish button opens the fish screen.
 */
using UnityEngine;
using UnityEngine.UI;
using dramenex.controller;
using cc.cynelin.game.manager;

namespace cc.cynelin.game.controller {
	public class StartUIController : UIControllerBase {

		protected override void init() {
			base.init();
			// HelpButton is handled in OnClick but is not in this list, so it is never wired here.
			string[] names = { "StarButton", "TopButton", "FishButton" };
			foreach (string name in names) {
				if (name == null) {
					continue;
				}
				Transform t_transfom = transform.Find(name);
				if (t_transfom == null) {
					continue;
				}

				GameObject btn = t_transfom.gameObject;
				if (btn == null) {
					continue;
				}
				Button button = btn.GetComponent<Button>();
				Debug.Log("initOnClick:" + button.name);
				button.onClick.AddListener( () => { OnClick(btn); });
			}

			// Indexes 0 and 1 are StarButton and TopButton, so after init only FishButton stays
			// visible.
			GameObject t = transform.Find(names[0]).gameObject;
			t.SetActive(false);
			t = transform.Find(names[1]).gameObject;
			t.SetActive(false);
		}

		void OnClick(GameObject btn) {
			Debug.Log("OnClick:" + btn.name);
			GameManager.PlayAudio(GameManager.BTN);
			switch(btn.name) {
				case "StarButton":
                    onStar();
                    break;
				case "TopButton":
                    onTop();
                    break;
				case "HelpButton":
                    onHelp();
                    break;
				case "FishButton":
                    onFish();
                    break;
			}
		}

		/// <summary>
		/// Switches the shown UI to GAME_UI before GameManager.start, so the GameUI exists when
		/// start() calls showStar.
		/// </summary>
		protected override void onTouch() {
			Navigator.Flow(Navigator.GAME_UI);
			GameManager.start();
		}

		void onStar() {
		}
		void onTop() {
		}
		void onHelp() {
		}
		void onFish() {
			Navigator.Flow(Navigator.FISH_UI);
		}
	}
}
