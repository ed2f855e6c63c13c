/*
 * Runs the game-over screen. It wires ResetButton, TopButton, StarButton and RewardButton by child
 * name, then hides TopButton and StarButton. It requests an AdMob interstitial and shows it as
 * soon as it arrives. Every click plays the BTN sound first. Reset returns to the start UI. Reward
 * plays a scale tween, then grants a new fish and starts a new game.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using dramenex.controller;
using dramenex.utils;
using cc.cynelin.game.manager;
using dramenex.utils.tween;

namespace cc.cynelin.game.controller
{
	public class OverUIController:UIControllerBase
	{
		protected override void init(){
			string[] arr = {"ResetButton","TopButton","StarButton","RewardButton"};
			foreach (var btnName in arr) {
				if (btnName != null) {
					Transform t = this.transform.Find (btnName);
					if (t != null) {
						GameObject btn = t.gameObject;
						if (btn != null) {
							Button b = btn.GetComponent<Button> ();
							b.onClick.AddListener (() => {
								OnClick (btn);
							});
						}
					}
				}
			}
			GameObject go = this.transform.Find (arr [1]).gameObject;
			go.SetActive (false);
			go=this.transform.Find(arr[2]).gameObject;
			go.SetActive (false);



			InitAdMob ();
		}
		/// <summary>
		/// Base cleanup runs first, then the ad event handlers are removed.
		/// </summary>
		protected override void dispose ()
		{
			base.dispose ();
			DisposeAdmob ();
			
		}
		#region Button Click Event

		private void OnClick(GameObject btn){
			GameManager.PlayAudio (GameManager.BTN);
			Debug.Log (btn.name);
			switch (btn.name) {
			case "StarButton":
				onStar ();
				
				break;
			case "ResetButton":
				onReset ();
				break;
			case "TopButton":
				onTop ();
				break;
			case "RewardButton":
				onReward (btn);
				break;
			}
		}
		private void onReset(){
			GameManager.reset();
			Navigator.Flow (Navigator.START_UI);

		}
	

		private void onStar(){
		}

		private void onTop(){
		}

		private void onReward(GameObject btn){
			// The button is scaled from (0.8,0.8,1), and p_OnComplete runs only when the tween
			// ends.
			TweenList.fromScale (btn, 0.1f, 10, new Vector3 (0.8f, 0.8f, 1), p_OnComplete);
		}

		private void interstitialDidReceiveAdEvent()
		{
			AdMobAndroid.displayInterstital();
		}

		//Admob最终全屏的初始函数，提取出来啦~
		//开始全屏显示
		//初始化全屏广告
		public void InitAdMob()
		{
			// Handlers are attached before the request, so the received event can call
			// displayInterstital.
			AdMobAndroidManager.interstitialReceivedAdEvent += interstitialDidReceiveAdEvent;
			AdMobAndroidManager.interstitialFailedToReceiveAdEvent += interstitialFailedToReceiveAdEvent;
			AdMobAndroid.requestInterstital("ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX");

			//当全屏广告出来之后，广告会回调onLoaded事件，其中调用showAD才会让广告出来，嗯嗯嗯呢
		}

		void interstitialFailedToReceiveAdEvent( string error )
		{
			Debug.Log( "interstitialFailedToReceiveAdEvent: " + error );
	
		}
			
		private void DisposeAdmob(){
			// These events are static members, so a handler that is not removed would keep calling
			// into this controller after it is disposed.
			AdMobAndroidManager.interstitialReceivedAdEvent -= interstitialDidReceiveAdEvent;
			AdMobAndroidManager.interstitialFailedToReceiveAdEvent -= interstitialFailedToReceiveAdEvent;
		}
		#endregion


		/// <summary>
		/// Order: a new fish is granted, the game state is reset, then the GAME screen opens.
		/// </summary>
		private void p_OnComplete(){
			
			GameManager.getNewFish ();
			GameManager.reset();
		
			Navigator.Flow (Navigator.GAME);
		}
	}
}
