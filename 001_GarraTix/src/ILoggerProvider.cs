using System;

namespace GarraTix
{
	public interface ILoggerProvider
	{
	}
}
