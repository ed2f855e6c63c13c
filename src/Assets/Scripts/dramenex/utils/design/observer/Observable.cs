/*
 * Holds a set of observers, each stored as both key and value in a dictionary, and calls update on
 * each with itself and a payload.
 */
using System;
using System.Collections.Generic;
using dramenex.core;

namespace dramenex.utils.design.observer
{
	public class Observable:Base
	{
		#region  def params
		
		private Dictionary<IObserver, IObserver> _observers;
		#endregion

		#region  contract
		
		
		protected override void dispose() {
			if (_observers != null) {
				_observers.Clear();
			}
			_observers = null;
			base.dispose();
		}
		
		protected override void init() {
			_observers = new Dictionary<IObserver, IObserver> ();
		}
		#endregion
		
		#region  public func
		/// <summary>
		/// Null or already-registered observers return false; add and remove need init to have run
		/// first.
		/// </summary>
		public bool add(IObserver obs) {
			if (obs == null) {
				return false;
			}
			if (!_observers.ContainsKey(obs)) {
				_observers.Add (obs, obs);
				return true;
			}
			return false;
		}
		
		
		public bool remove(IObserver obs) {
			if (obs == null) {
				return false;
			}
			if (_observers.ContainsKey(obs) && _observers.Remove(obs) == true) {
				return true;
			}
			return false;
		}
		
		public void notifyObservers(Object obj) {
			// Observers must not add or remove during update, since changing the dictionary while
			// enumerating its keys throws.
			foreach(IObserver obs in _observers.Keys) {
				obs.update(this, obj);
			}
		}

		#endregion
	}
}
