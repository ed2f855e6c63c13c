/*
 * Binds a controller to a view and a model, both settable.
 */
namespace dramenex.utils.design.mvc
{
	public interface IController
	{
		IView view { get; set; }

		IModel model { get; set; }
	}
}
