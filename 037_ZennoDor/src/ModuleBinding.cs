using GarraTix;
using GarraTix.UI;

/// <summary>
/// Module control bound to its settings type.
/// </summary>
internal sealed class ModuleBinding
{
    /// <summary>
    /// Module control.
    /// </summary>
    public ModuleControl Control;

    /// <summary>
    /// Settings type.
    /// </summary>
    public SettingsType Config;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="control">Module control.</param>
    /// <param name="config">Settings type.</param>
    public ModuleBinding(ModuleControl control, SettingsType config)
    {
        Control = control;
        Config = config;
    }
}
