using System;

namespace GarraTix
{
	public class ImplementTimeSpan
	{
	}
}
