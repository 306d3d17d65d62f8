using System;

namespace GarraTix
{
	public interface ILocale
	{
	}
}
