using System;

namespace GarraTix
{
	public class OnValue
	{
	}
}
