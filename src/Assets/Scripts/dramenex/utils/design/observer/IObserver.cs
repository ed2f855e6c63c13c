/*
 * Gets called back by an Observable with the sender and an argument.
 */
namespace dramenex.utils.design.observer
{
	public interface IObserver
	{
		void update(Observable observable, object arg);
	}
}
