using System;

namespace GarraTix
{
	public class HandlerArrays
	{
	}
}
