/*
 * Requires a view to expose its GameObject; View does this through go.
 */
using UnityEngine;

namespace dramenex.utils.design.mvc
{
	public interface IView
	{
		GameObject go { get; }
	}
}
