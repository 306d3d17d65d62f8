using System;

namespace GarraTix
{
	public class AgContextBarItem
	{
	}
}
