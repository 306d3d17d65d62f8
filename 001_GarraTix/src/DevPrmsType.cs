using System;

namespace GarraTix
{
	public enum DevPrmsType
	{
	}
}
