/*
 * An empty class in the AssemblyCSharp namespace with only a parameterless constructor.
 */
namespace AssemblyCSharp
{
	public class BitArray
	{
		public BitArray ()
		{
		}
	}
}
