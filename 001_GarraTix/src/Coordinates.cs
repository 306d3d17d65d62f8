using System;

namespace GarraTix
{
	public class Coordinates
	{
	}
}
