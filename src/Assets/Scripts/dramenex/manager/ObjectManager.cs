/*
 * Static facade over one Manager store: init records the instance in _instance and dispose clears
 * it, and the static calls forward to that instance.
 */
using dramenex.core;

namespace dramenex.manager {
	public class ObjectManager : Manager {
		
		#region  def param
		
		private static ObjectManager _instance;
		
		#endregion
		
		
		#region  contract
		
		public ObjectManager():base() {
			
		}
		
		private static ObjectManager getInstance()
		{
			if (_instance != null)
				return _instance;
			// Without a recorded instance, a new ObjectManager is built and returned but not
			// stored here.
			return new ObjectManager();
		}

		protected override void dispose() {
			base.dispose();
			_instance = null;
		}
		
		protected override void init() {
			base.init();
			_instance = this;
		}
		
		#endregion
		
		public static IObject getObject(string name)
		{
	        return getInstance().get(name);
		}
		
		public static void addObject(string name, IObject obj)
		{
	        getInstance().add(name, obj);
		}
		
		public static void removeObject(string name)
		{
	        getInstance().remove(name);
		}
	}
}
