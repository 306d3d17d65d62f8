using System;

namespace GarraTix
{
	public class ExternalMapOptions
	{
	}
}
