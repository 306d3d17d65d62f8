using System;

namespace GarraTix
{
	public interface IParameterMapping
	{
	}
}
