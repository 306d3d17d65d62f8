using System;

namespace GarraTix
{
	public enum SourceChangeType
	{
	}
}
