using System;

namespace GarraTix
{
	public class PropertyTable
	{
	}
}
