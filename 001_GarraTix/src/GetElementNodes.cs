using System;

namespace GarraTix
{
	/// <summary>
	/// Gives the nodes under a node of an element list (IZennoDor.GetElementNodes in the form a helper takes it).
	/// </summary>
	public delegate GroupOrElementInfo[] GetElementNodes(ElementType element, Guid parentGuid);
}
