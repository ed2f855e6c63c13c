/*
 * An empty class with only a parameterless constructor and no other members.
 */
namespace dramenex.events
{
	public class Events
	{
		public Events ()
		{
		}
	}
}
