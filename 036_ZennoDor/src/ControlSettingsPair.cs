/*
 * Holds a module control together with its settings value as one mutable pair.
 */
using GarraTix;
using GarraTix.UI;

internal sealed class ControlSettingsPair
{
    public ModuleControl Control;
    public SettingsType Settings;

    public ControlSettingsPair(ModuleControl control, SettingsType settings)
    {
        Control = control;
        Settings = settings;
    }
}
