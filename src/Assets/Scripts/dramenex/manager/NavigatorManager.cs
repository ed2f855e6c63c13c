/*
 * Opens and closes screens by looking up objects registered in ObjectManager by name and calling
 * create or destroy on them.
 */
using dramenex.core;

namespace dramenex.manager {
	public class NavigatorManager : Manager {
		
		#region  def param
		
		protected object m_current;
		
		#endregion
		
		
		#region  contract
		
		public NavigatorManager():base(false) {
			
		}
		#endregion
		
		
		#region  public func
		
		public IObject open(string type) {
			return open(type, null);
		}
		
		/// <summary>
		/// param is not used; the name must already be registered, since an unknown one yields null
		/// from getObject.
		/// </summary>
		public IObject open(string type, object[] param) {

			IObject obj = ObjectManager.getObject(type);
			obj.create();
			return obj;
		}
		
		public void close(string type) {
			ObjectManager.getObject (type).destroy ();
		}

		#endregion
		
		
		#region  private func
		
		protected virtual void flow(string type, object[] param)
		{
		
		}
		
		protected virtual void show(object[] param)
		{
			
		}
		#endregion
	}
}
