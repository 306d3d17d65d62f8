using System;

namespace GarraTix
{
	public enum CoordinatesType
	{
	}
}
