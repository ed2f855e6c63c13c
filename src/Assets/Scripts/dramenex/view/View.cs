/*
 * Wraps one GameObject for the view layer. The asset constructor stores the asset before calling
 * create. init then takes a GameObject as it is, instantiates the Resources prefab named by the
 * asset's string, or, with no asset, makes an empty object named after the runtime type. dispose
 * destroys the object and drops the controller link. bundController finds a ControllerBase on the
 * object and points it back at this view.
 */
using UnityEngine;
using dramenex.core;
using dramenex.controller;
using dramenex.utils.design.mvc;

namespace dramenex.view {
	public class View : Base, IView {

		#region  def param

		protected object asset;
		private GameObject _go;
		public ControllerBase controller;

		#endregion


		#region  構築
		public View():base() {
		}

		public View(bool auto):base(auto) {
		}

		public View(object asset):base(false) {
			this.asset = asset;
			create();
		}
		#endregion


		#region  contract

		protected override void init() {
			if (asset is GameObject) {
				_go = asset as GameObject;
			}
			else if (asset != null) {
				// Unity names the copy after the prefab plus "(Clone)", which is how the tests
				// find objects such as StartUI(Clone).
				_go = Object.Instantiate(Resources.Load<GameObject>(asset.ToString()));
			}
			else {
				_go = new GameObject(GetType().Name);
			}
		}

		protected override void dispose() {
			if (_go != null) {
				Object.Destroy(_go);
			}
			_go = null;
			controller = null;
		}

		#endregion


		#region  public func

		public object getAsset() {
			return asset;
		}

		public GameObject go {
			get { return _go; }
		}

		public Transform transform {
			// After dispose, _go is null, so transform and position throw a
			// NullReferenceException.
			get { return _go.transform; }
		}

		public Vector3 position {
			get { return _go.transform.position; }
			set { _go.transform.position = value; }
		}

		public void bundController() {
			controller = _go.GetComponent<ControllerBase>();
			if (controller != null) {
				controller.view = this;
			}
		}

		public void addChild(View child) {
			addChildTransform(child.transform);
		}

		public virtual void addChildTransform(Transform child) {
			child.parent = _go.transform;
		}

		#endregion
	}
}
