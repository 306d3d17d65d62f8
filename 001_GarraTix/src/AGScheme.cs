using System;

namespace GarraTix
{
	public class AGScheme
	{
	}
}
