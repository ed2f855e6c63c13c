/*
 * Names three modes that ColorUtil.randomColor picks colors by.
 */
namespace dramenex.utils
{
	public enum RandomColorMode
	{
		ONE,
		TWO,
		THREE,
	}
}
