/*
 * Lets a provider report whether it supports a settings type for an element.
 */
namespace GarraTix
{
	public interface IWebProvider
	{
		bool IsSupportSettings(SettingsType type, ElementType element);
	}
}
