/*
 * Runs the fish selection screen: a horizontal carousel of FishUI items 110 units apart that is
 * dragged with the mouse or touch and coasts after a fast release. scrollPosition.x stays between
 * 0 and -(length-1)*110, and moveItems turns it into the selected index and into each item's
 * position and scale. The Play button shows only for fish whose GameManager.fishList entry is 1.
 * Pressing it stores the index and returns to the start UI.
 */
using UnityEngine;
using cc.cynelin.game.manager;
using dramenex.controller;
using UnityEngine.UI;
using cc.cynelin.game.view.ui;
using cc.cynelin.game.view.item;
using dramenex.utils;
using DG.Tweening;

namespace cc.cynelin.game.controller
{
	public class FishUIController:UIControllerBase {
		private int length;
		public enum InputType {TouchScreen, KeyBoard};  
		public InputType inputType;

		public float scrollVelocity=0;
		public float timeTouchPhaseEnded=0;

		public Vector2 startPos=Vector2.zero;
		public Vector2 lastPos=Vector2.zero;
		public Vector2 pos=Vector2.zero;
		public Vector2 scrollPosition = Vector2.zero;
		public float inertiaDuration = 0.5f;

		public Vector2 lastDeltaPos = Vector2.zero;
		public FishUI ui;
		private GameObject	button;

		protected override void init(){
			string[] arr = {"CloseButton","PlayButton"};
			foreach (var btnName in arr) {
				if(btnName!=null){
					GameObject btn = this.transform.Find (btnName).gameObject;
					if (btn != null) {
						Button b = btn.GetComponent<Button> ();
						b.onClick.AddListener (()=>{OnClick(btn);});
					}
				}
			}
			button = this.transform.Find ("PlayButton").gameObject;
		}

		public override void initialize(){
			ui = view as FishUI;
			length = ui.items.Length;
			// Example: fishIndex 2 starts the strip at -220, with item 2 in the centre.
			float tx = -GameManager.fishIndex * 110;
			scrollPosition.x = tx ;
			moveItems (tx);
		}
		#region Button Click Event
	
		private void OnClick(GameObject btn){
			switch (btn.name) {
			case "CloseButton":
				onClose ();
				break;
			case "PlayButton":
				onPlay ();
				break;
			}
		}

		private void onClose(){

			Navigator.Flow (Navigator.START_UI);
		}
		private void onPlay(){

			GameManager.setIndex (index);
			onClose ();
		
		}
		#endregion
		private void moveItems(float tx){

			// The cast truncates toward zero, so tx -165 gives 1.5 and selects item 1. A positive
			// tx gives a negative value and returns early.
			int selected = -(int)(tx / 110) ;
			if (selected < 0)
				return;
			setIndex (selected,tx);

			FishItem[] items = ui.items;
			for (int i = 0; i < items.Length; i++) {
				float pos = tx+i*110;
				// Items within 100 units of the centre are raised by d. For example, an item at
				// -30 gets d 70 and scale 1.7 if selected, or 1.35 otherwise.
				float d =Mathf.Abs(pos) < 100? (100-Mathf.Abs(pos)):0;

				FishItem item = items [i];

				if (i != selected) {
					float sc = 1 + (d / 200);
					item.rectTransform.anchoredPosition = new Vector2 (pos , d);
					item.rectTransform.localScale = new Vector3 (sc, sc, 1);
				} else {
					float sc = 1 + (d / 100);
					item.rectTransform.anchoredPosition = new Vector2 (pos , d);
					item.rectTransform.localScale = new Vector3 (sc, sc, 1);
				}
			}
		}

		/// <summary>
		/// Starts at -1 so that the first setIndex call always takes effect.
		/// </summary>
		private int index = -1;

		private void setIndex(int value,float tx){
			if (index == value)
				return;
			FishItem[] items = ui.items;
			if (value > (items.Length-1)) {
				value = items.Length-1;
			}
			if (value < 0) {
				value =0;
			}
			if (index == value) {
				return;
			}

			index = value;
			FishItem item = items [index];
			// Making it the last sibling draws the selected item above the others.
			item.transform.SetSiblingIndex (item.transform.parent.childCount);
			int[] arr = GameManager.fishList;
			int num = arr [index];
			bool  active= num == 1?true:false ;
			button.SetActive (active);
		}

		protected override void Update ()
		{
			if (inputType == InputType.TouchScreen) {  
	
				if (Input.GetMouseButtonDown (0)) {
					startPos = Input.mousePosition;
					lastPos = Input.mousePosition;
				} else if (Input.GetMouseButton (0)) {
					pos = Input.mousePosition;
					pos = pos - lastPos;
					if (Mathf.Abs (pos.x) > 0.1f) {


						scrollPosition.x += pos.x;

						if (scrollPosition.x > 0) {
							scrollPosition.x = 0 ;
						}
						// This clamp stops the strip once the last item reaches the centre.
						if (scrollPosition.x < -(length * 110-110)) {
							scrollPosition.x = -(length * 110-110);
						}
						lastPos = Input.mousePosition;
						lastDeltaPos = pos;
						moveItems (scrollPosition.x);
					}
				}else if(Input.GetMouseButtonUp(0)){
					print ("lastDeltaPos.x______________:"+lastDeltaPos.x);
					if(Mathf.Abs(lastDeltaPos.x)>20){
						// Example: a last delta of 30 px at deltaTime 0.016 gives 30*0.5/0.016 =
						// 937.5, stored as 937.
						scrollVelocity = (int)(lastDeltaPos.x * 0.5f / Time.deltaTime);
						timeTouchPhaseEnded = Time.time;
					}
					lastPos=Vector2.zero;
				}else {
					if(scrollVelocity!=0){
						float t = (Time.time - timeTouchPhaseEnded)/inertiaDuration; 
						// t grows with time since release, easing the speed from the release value
						// toward 0; Lerp clamps t at 1.
						float frameVelocity = Mathf.Lerp(scrollVelocity, 0, t); 
						scrollPosition.x += frameVelocity * Time.deltaTime; 
						if (t >= inertiaDuration) {
							scrollVelocity = 0; 
						}

						if (scrollPosition.x > 0) {
							scrollPosition.x = 0 ;
						}
						if (scrollPosition.x < -(length * 110-110)) {
							scrollPosition.x = -(length * 110-110);
						}
						moveItems (scrollPosition.x);

					}
				}
			}
        }
    }
}
