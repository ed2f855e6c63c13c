/*
 * Empty marker type for MVC models; it requires no members.
 */
namespace dramenex.utils.design.mvc
{
	public interface IModel
	{
	}
}
