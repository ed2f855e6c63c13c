/*
 * A View built from a named asset, adding nothing to it.
 */
namespace dramenex.view {
	public class Layer : View {

		public Layer(string asset):base(asset) {
		}
	}
}
