/*
 * Sets up the game scene as a View. init loads saved progress and creates the player Fish from its
 * prefab, storing it in GameManager. It then adds a CameraController to the main camera, stores
 * the WaterPlane's Water2D in GameManager and builds the UI. FixedUpdate forwards every physics
 * step to GameManager.FixedUpdate, which drives spawning while a run is active.
 */
using UnityEngine;
using UnityEngine.UI;
using dramenex.view;
using dramenex.ui;
using dramenex.game.water;
using cc.cynelin.game.view;
using cc.cynelin.game.controller;
using cc.cynelin.game.manager;

public class FishGame : View {
	Layer backLayer;
	Layer foreLayer;
	Fish fish;

	public FishGame() : base() {}

	protected override void init() {
		GameManager.load();
		initPlayer();
		initCamera();
		initWater();
		initUI();
	}

	void initBackLayer() {
	}

	void initForeLayer() {
		initWater();
	}

	void initPlayer() {
		GameManager.getInstance().player = new Fish("Prefabs/Fish");
	}

	void initCamera() {
		GameObject gameLayer = Camera.main.gameObject;
		gameLayer.AddComponent<CameraController>();
	}

	void initWater() {
		GameManager.getInstance().water = GameObject.Find("WaterPlane").GetComponent<Water2D>();
	}

	void initUI() {
		GameObject ui = GameObject.Find("UI");
		new UI(ui != null);
	}


	public void FixedUpdate() {
		GameManager.FixedUpdate();
	}
}
