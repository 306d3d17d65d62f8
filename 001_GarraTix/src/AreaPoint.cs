using System;

namespace GarraTix
{
	public class AreaPoint
	{
	}
}
