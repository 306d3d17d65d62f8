/*
 * Supplies a host module whose only real work is handing out settings objects and adjusting them
 * on validation. The host calls GetSettingsObject to get fresh view, common or individual
 * settings, then passes edited objects back to SettingsObjectValidate, which forces hideNumber on
 * before returning them. Import, change notification, closing and the other interface calls do
 * nothing or return null.
 */
using System;
using System.Collections.Generic;
using GarraTix;
using ZennoDor.Classes;
using DeviceDataHandler = ZennoDor.Modules.DeviceDataHandler;

namespace ZennoDor.Modules.ElementSelector
{
    [ModuleInfo("Drivers", "", "Selecting a drivers", "DriverSelector", false)]
    public class DriverSelector : IDriverSelector, IAutoGRAPHModule
    {
        void IAutoGRAPHModule.Initialize(IZennoDor shellProvider)
        {
        }

        Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type type)
        {
            return null;
        }

        /// <summary>
        /// The view settings, and the module's common and individual settings, as the host asks them (Common, Individual at Module).
        /// </summary>
        IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IZennoDor shellProvider, SettingsType types, ElementType element)
        {
            // Each call builds new settings objects, so callers never share an instance; any
            // SettingsType other than the three below returns null.
            switch (types)
            {
                case SettingsType.View:
                    // View settings are returned whatever the element type.
                    return new IAutoGRAPHSettings[] { new ViewSettings() };
                case SettingsType.Common:
                    // Common and individual settings exist only for the module element; any other
                    // element type gets null.
                    if (element == ElementType.Module)
                        return new IAutoGRAPHSettings[] { new ModComSettings() };
                    return null;
                case SettingsType.Individual:
                    if (element == ElementType.Module)
                        return new IAutoGRAPHSettings[] { new ModDrvIndSettings() };
                    return null;
            }
            return null;
        }

        SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IZennoDor shellProvider, object settingsObject,
            List<string> validateErrors, Guid senderGuid)
        {
            bool cancel = false;

            // Only an array whose first entry is a ModIndSettings, which ModDrvIndSettings derives
            // from, is touched; for example, an edited object with hideNumber false comes back
            // with it true, so that edit is always undone.
            if ((settingsObject is IAutoGRAPHSettings[]) && (((IAutoGRAPHSettings[])settingsObject).Length >= 1) && (((IAutoGRAPHSettings[])settingsObject)[0] is ModIndSettings))
                ((ModIndSettings)((IAutoGRAPHSettings[])settingsObject)[0]).hideNumber = true;

            // cancel is never set, so validation never rejects, and the same object that came in
            // is handed back.
            return new SettingsValidateResult(cancel, settingsObject);
        }

        public virtual void FireChanges(IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
        }

        void IAutoGRAPHModule.ImportSettings(ElementType elementType, string identifier, Dictionary<string, string> extraAttributes, object masterSettingsObject, object prevSettingsObject, ref object getCalcSettingsAction, ref object getColorsSettingsAction, ref object getIndSettingsAction, ref object getStatusSettingsAction, int allSettingsCount)
        {
        }

        void IAutoGRAPHModule.ImportSettings(ElementType elementType, string identifier, Dictionary<string, Dictionary<string, ElementImportData>> attributesImportTree, object masterSettingsObject, object prevSettingsObject, ref object getCalcSettingsAction, ref object getColorsSettingsAction, ref object getIndSettingsAction, ref object getStatusSettingsAction, int allSettingsCount)
        {
        }

        public virtual void Close(IZennoDor shellProvider)
        {
        }

        IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IZennoDor shellProvider, Guid senderGuid)
        {
            return null;
        }
    }

    /// <summary>
    /// Adds no fields to ModIndSettings and only supplies its description strings to the settings
    /// interface.
    /// </summary>
    public sealed class ModDrvIndSettings : ModIndSettings, IAutoGRAPHSettings
    {
        string[] IAutoGRAPHSettings.Descriptions
        {
            get { return new string[] { "Appearance|Driver columns and items showing|root check boxes identifiers hide" }; }
        }
    }
}
