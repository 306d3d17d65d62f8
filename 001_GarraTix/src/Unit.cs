using System;

namespace GarraTix
{
	public class Unit
	{
	}
}
