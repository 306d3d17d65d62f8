using System;

namespace GarraTix
{
	public class Location
	{
	}
}
