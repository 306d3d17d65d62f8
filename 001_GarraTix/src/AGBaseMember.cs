using System;

namespace GarraTix
{
	public class AGBaseMember
	{
	}
}
