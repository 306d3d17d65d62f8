using System;

namespace GarraTix
{
	public class VisibilityInfo
	{
	}
}
