using System;

namespace GarraTix
{
	/// <summary>
	/// Gives the node of an element (IZennoDor.GetElementNodeInfo in the form a helper takes it).
	/// </summary>
	public delegate GroupOrElementInfo GetElementNodeInfo(ElementType element, Guid guid);
}
