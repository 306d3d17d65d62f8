using System;

namespace GarraTix
{
	/// <summary>
	/// Reads a module's settings of one type for an element, as IZennoDor.GetMySettings does.
	/// </summary>
	public delegate IAutoGRAPHSettings[] GetModuleSettings(SettingsType settingsType, ElementType elementType, Guid guid = default(Guid), InheritType inheritType = default(InheritType));
}
