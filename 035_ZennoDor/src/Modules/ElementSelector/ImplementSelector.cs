/*
 * Implements the module interface for selecting implements, where most members do nothing or
 * return null. GetSettingsObject returns View settings for any element type, and Common or
 * Individual settings only when the element is a Module. Validation always reports false and hands
 * the settings object back. ModImpIndSettings only adds a descriptions array to the individual
 * module settings.
 */
using GarraTix;
using System;
using System.Collections.Generic;

namespace ZennoDor.Modules.ElementSelector
{
    [ModuleInfo("Implements", "", "Selecting a implements", "ImplementSelector", false)]
    public class ImplementSelector: IImplementSelector, IAutoGRAPHModule
    {
        public virtual void FireChanges(IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {

        }

        /// <summary>
        /// Imported data is dropped, and the ref parameters are returned unchanged.
        /// </summary>
        void IAutoGRAPHModule.ImportSettings(ElementType type, string oldFileVersion, Dictionary<string, string> data, object basePropsSettings, object basePropsSettingsCopy, ref object imp_properties, ref object imp_propertiesCopy, ref object imp_indAppearance, ref object imp_indentifiers, int indexType)
        {

        }

        void IAutoGRAPHModule.ImportSettings(ElementType type, string oldFileVersion, Dictionary<string, Dictionary<string, ElementImportData>> settings, object basePropsSettings, object basePropsSettingsCopy, ref object imp_properties, ref object imp_propertiesCopy, ref object imp_indAppearance, ref object imp_indentifiers, int indexType)
        {

        }

        public virtual void Close(IZennoDor shellProvider)
        {

        }

        IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IZennoDor shellProvider, Guid senderGuid)
        {
            // Callers get null, not an empty sequence.
            return null;
        }

        void IAutoGRAPHModule.Initialize(IZennoDor shellProvider)
        {
        }

        Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type type)
        {
            return null;
        }

        /// <summary>
        /// Each call returns new settings objects. SettingsType values without a case, and Common
        /// or Individual for elements that are not Module, give null.
        /// </summary>
        IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IZennoDor shellProvider, SettingsType types, ElementType element)
        {
            switch(types)
            {
                case SettingsType.View:
                    return new IAutoGRAPHSettings[] { new ViewSettings() };
                case SettingsType.Common:
                    if (element == ElementType.Module)
                        return new IAutoGRAPHSettings[] { new ModComSettings() };
                    return null;
                case SettingsType.Individual:
                    if (element == ElementType.Module)
                        return new IAutoGRAPHSettings[] { new ModImpIndSettings() };
                    return null;
            }
            return null;
        }

        SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IZennoDor shellProvider, object settings, List<string> errorMessages, Guid iD)
        {
            // Always reports false, whatever the settings, and errorMessages is left unchanged.
            return new SettingsValidateResult(false, settings);
        }
    }

    public sealed class ModImpIndSettings : ModIndSettings, IAutoGRAPHSettings
    {
        /// <summary>
        /// A new array with one string is built on each read; the string is split into parts by
        /// '|'.
        /// </summary>
        string[] IAutoGRAPHSettings.Descriptions => new string[] { "Appearance|Implement columns and items showing|root check boxes identifiers hide" };
    }
}
