using System.Collections.Generic;

namespace GarraTix
{
	/// <summary>
	/// A module that checks its settings: it hands out the validators for one kind of element.
	/// </summary>
	public interface ISettingsValidators
	{
		IEnumerable<ISettingsValidator> GetValidators(ElementType elementType, SettingsValidatorParams validatorPrm);
	}
}
