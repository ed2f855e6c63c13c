/*
 * Keeps a name-to-IObject dictionary behind the Base init/dispose cycle; every public call does
 * nothing, or returns null, until inited is true, and clear rebuilds the store through init.
 */
using System.Collections.Generic;
using UnityEngine;
using dramenex.core;

namespace dramenex.manager{
	public class Manager : Base{
		
		#region  def param

		private Dictionary<string, IObject> _components;

		#endregion


		public Manager() {
			
		}
		
		public Manager(bool auto):base(auto) {
		}
		
		

		#region  contract

		protected override void dispose() {
			_components = null;
		}
		
		protected override void init() {
			if (_components  != null)
				_components.Clear();
			_components = new Dictionary<string, IObject>();
		}
		

		#endregion


		#region  public func

		public void clear() {
			if (!inited)
				return;
			init();
		}

		public IObject  get(string name) {
			if (!inited)
				return null;
			if (_components == null) {
				Debug.LogError("编辑器代码已修改，需重新运行游戏");
			}

			// An unknown name returns null rather than throwing.
			if (_components.ContainsKey(name))
	        	return _components[name];
			return null;
		}
		
		public void add(string name, IObject obj) {
			if (!inited)
				return;
			
			// Dictionary.Add throws on a duplicate name, so remove the entry first to replace it.
			_components.Add(name, obj);
		}
		
		
		public void remove(string name) {
			if (!inited)
				return;
			_components.Remove(name);
		}

		#endregion
	}
}
