/*
 * Manager subclass that adds nothing to its named object store.
 */
using UnityEngine;

namespace dramenex.manager{
	public class DataManager:Manager
	{
		public DataManager () {
		}
	}
}
