/*
 * Plugs the user toolbar into the host as a module. Most interface members do nothing or return
 * null. GetSettingsObject is the only member that supplies settings: one ModIndSettings for
 * individual settings at module level, and an empty array for group settings. Validation returns a
 * result built with false and the same settings object it was given.
 */
using System;
using System.Collections.Generic;
using GarraTix;
using AutoGRAPHUserPanel.Settings;

namespace AutoGRAPHUserPanel;

[ModuleInfo("User toolbar", "Basic", "Customizable toolbar", "UserPanel", false)]
public class UserPanelModule : IAutoGRAPHModule
{
    public void Initialize(IZennoDor shellProvider)
    {
    }

    /// <summary>
    /// No class name is suggested for any type.
    /// </summary>
    public Tuple<string, string> RecommendedClassName(Type iType)

    {
        return null;
    }

    public SettingsValidateResult SettingsObjectValidate(IZennoDor shellProvider, object settingsObject, List<string> validatingLog, Guid guid)
    {
        return new SettingsValidateResult(false, settingsObject);
    }

    public void ImportSettings(ElementType element, string fileType, Dictionary<string, string> dict,
        object modComSettingsObject,
        object modIndSettingsObject,
        ref object grpComSettingsObject, ref object grpIndSettingsObject, ref object elmComSettingsObject, ref object elmIndSettingsObject, int serialNo)
    {
    }

    /// <summary>
    /// Explicit implementation, so this dictionary-of-dictionaries overload is reached only through
    /// an IAutoGRAPHModule reference. The public overload above stays callable on the class itself.
    /// </summary>
    void IAutoGRAPHModule.ImportSettings(ElementType element, string fileType,
        Dictionary<string, Dictionary<string, ElementImportData>> dict,
        object modComSettingsObject,
        object modIndSettingsObject,
        ref object grpComSettingsObject, ref object grpIndSettingsObject, ref object elmComSettingsObject, ref object elmIndSettingsObject, int serialNo)
    {
    }

    public void Close(IZennoDor shellProvider)
    {
    }

    /// <summary>
    /// Returns null, not an empty sequence, so callers must check before enumerating.
    /// </summary>
    public IEnumerable<IAutoGRAPHSettings> GetAffectCalculationSettings(IZennoDor shellProvider, Guid guid)
    {
        return null;
    }

    public IAutoGRAPHSettings[] GetSettingsObject(
        IZennoDor shellProvider,
        SettingsType type,
        ElementType element = ElementType.Calculation)
    {
        // Only the module's individual settings are exposed (as the host asks them, at Module): one
        // ModIndSettings instance; other element types get null.
        switch (type)
        {
            case SettingsType.Individual:
                if (element == ElementType.Module)
                    return new IAutoGRAPHSettings[] { new ModIndSettings() };
                return null;
            case SettingsType.Group:
                // Group requests get an empty array rather than null, whatever element is asked
                // for.
                return new IAutoGRAPHSettings[0];
            default:
                return null;
        }
    }

    /// <summary>
    /// Virtual and empty, so a subclass can override it to react to settings changes.
    /// </summary>
    public virtual void FireChanges(IZennoDor shellProvider, SettingsType types, ElementType element,
        PrevSettingsDelegates previousSettings, Guid senderGuid)
    {
    }
}
