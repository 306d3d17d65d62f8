using System;

namespace GarraTix
{
	public class DataArrays
	{
	}
}
