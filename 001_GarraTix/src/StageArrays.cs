using System;

namespace GarraTix
{
	public class StageArrays
	{
	}
}
