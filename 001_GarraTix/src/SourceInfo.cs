using System;

namespace GarraTix
{
	public class SourceInfo
	{
	}
}
