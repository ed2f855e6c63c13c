/*
 * Registers each instance in a static map keyed by its runtime type's full name, so only one live
 * instance per type may be created at a time.
 */
using System;
using System.Collections.Generic;
using dramenex.core;

namespace dramenex.utils.design
{
	public class Singleton:Base
	{
		#region  def params

		private static Dictionary<string, IObject> _components = new Dictionary<string, IObject>();
		#endregion
	
		
		#region  contract
		
		public override bool create() {
			String name = GetType ().FullName;
			if (_components.ContainsKey (name)) {
				// A second create for the same type throws; dispose removes the entry so a new one
				// can be created.
				throw new InvalidOperationException(name + " is only");
			}

			_components.Add (name, this);
			return base.create ();
		}
		
		protected override void dispose() {
			String name = GetType ().FullName;
			_components.Remove (name);
		}
		
		protected override void init() {
		}
		
		
		#endregion
		
		#region  public func
		
		public static IObject getInstance(Type type) {
			String name = type.FullName;
			
			if (!_components .ContainsKey (name)) {
				type.Assembly.CreateInstance(name);
			}
			return _components [name];
		}
		#endregion
	}
}
