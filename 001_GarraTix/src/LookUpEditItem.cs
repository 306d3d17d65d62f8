using System;

namespace GarraTix
{
	public class LookUpEditItem
	{
	}
}
