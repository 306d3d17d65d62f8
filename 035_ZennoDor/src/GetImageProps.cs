using GarraTix;
using System;

namespace ZennoDor
{
	/// <summary>
	/// Gives the main image of an element (as IZennoDor.GetImageProps does); the element trees take it to set their nodes' images.
	/// </summary>
	public delegate MainImageProps GetImageProps(ElementType elementType, Guid guid);
}
