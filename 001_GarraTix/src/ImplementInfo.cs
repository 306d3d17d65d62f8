using System;

namespace GarraTix
{
	public class ImplementInfo
	{
	}
}
