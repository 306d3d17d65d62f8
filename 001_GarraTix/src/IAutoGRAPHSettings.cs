using System;

namespace GarraTix
{
	public interface IAutoGRAPHSettings
	{
	}
}
