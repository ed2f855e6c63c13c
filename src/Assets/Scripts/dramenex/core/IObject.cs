/*
 * Declares a create and destroy pair, each returning a bool.
 */
namespace dramenex.core
{
    public interface IObject
    {
        bool create();

        bool destroy();
    }
}
