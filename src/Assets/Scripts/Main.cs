/*
 * App entry object. init colors the camera and water through GameManager.setMaterial, and
 * mainStart starts navigation from its initial state and shows the ad banner. The remaining
 * handlers are empty or only log.
 */
using UnityEngine;
using DG.Tweening;
using LitJson;
using dramenex.core;
using dramenex.io;
using dramenex.ui;
using cc.cynelin.game.manager;

public class Main : App {

	public Main() : base() {}

	protected override void init() {
		GameManager.setMaterial();
	}

	public void mainStart() {
		Navigator.Flow();
        GameManager.showAdMob();
	}
		
	void HandleAuthenticated(bool success){
		Debug.Log ("*** HandleAuthenticated: success = " + success);
	}

	protected override void FixedUpdate() {
	}

	void OnApplicationPause() {
	}

	void OnApplicationFocus() {
	}
}
