using System;

namespace GarraTix
{
	public interface ILocalizationStorage
	{
	}
}
