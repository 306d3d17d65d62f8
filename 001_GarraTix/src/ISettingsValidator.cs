using System.Collections.Generic;

namespace GarraTix
{
	/// <summary>
	/// Checks the settings of one element and returns what is wrong with them.
	/// </summary>
	public interface ISettingsValidator
	{
		string ValidatorName { get; }

		IEnumerable<SettingsValidatorMessage> Validate(IZennoDor shellProvider, ElementType type, GroupOrElementInfo element);
	}
}
