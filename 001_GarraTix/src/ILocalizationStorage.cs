using System;

namespace GarraTix
{
	/// <summary>
	/// The translations of a language: the common captions (CommonFields) the program shows.
	/// </summary>
	public interface ILocalizationStorage
	{
		Localization.CommonFields CommonFields { get; }
	}
}
