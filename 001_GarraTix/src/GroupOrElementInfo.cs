using System;

namespace GarraTix
{
	public class GroupOrElementInfo
	{
	}
}
