using System;

namespace GarraTix
{
	public enum SourceType
	{
		None,
	}
}
