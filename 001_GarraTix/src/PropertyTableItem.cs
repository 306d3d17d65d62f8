using System;

namespace GarraTix
{
	public class PropertyTableItem
	{
	}
}
