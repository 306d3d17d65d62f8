using System;

namespace GarraTix
{
	public class ModuleInfo
	{
	}
}
