/*
 * Names three offset modes, one of which ColorUtil.randomOffset takes.
 */
namespace dramenex.utils
{
	public enum OffsetMode
	{
		NORMAL,
		ADD,
		LESS,
	}
}
