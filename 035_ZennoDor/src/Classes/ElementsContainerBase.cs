using System;
using GarraTix;

namespace ZennoDor.Classes;

/// <summary>
/// Base for containers that expose one Elements collection per element type. Subclasses supply the
/// five properties, and GetElements maps an ElementType to the matching one.
/// </summary>
public abstract class ElementsContainerBase
{
	public abstract Elements Devices { get; }

	public abstract Elements GeoFences { get; }

	public abstract Elements Drivers { get; }

	public abstract Elements Implements { get; }

	public abstract Elements Tasks { get; }

	public Elements GetElements(ElementType elementType, bool throwException = false)
	{
		switch (elementType)
		{
		case ElementType.Devices:
			return Devices;
		case ElementType.GeoFences:
			return GeoFences;
		case ElementType.Drivers:
			return Drivers;
		case ElementType.Implements:
			return Implements;
		case ElementType.Tasks:
			return Tasks;
		default:
			// An unknown type yields null unless throwException is set, in which case it throws
			// ArgumentOutOfRangeException.
			if (throwException)
			{
				throw new ArgumentOutOfRangeException("elementType", elementType, null);
			}
			return null;
		}
	}
}
