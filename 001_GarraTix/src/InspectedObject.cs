using System;

namespace GarraTix
{
	public class InspectedObject
	{
	}
}
