using GarraTix;
using System;
using System.Collections.Generic;

namespace ZennoDor.Modules.MainImageSelector
{
    /// <summary>
    /// The module that keeps the main image of each element and group (GrpElmComSettings, which GlobalSettings'
    /// image lookups read and write) and the image sizes (ModComSettings); the base of 036's module, which shows them.
    /// </summary>
    [ModuleInfo("Main image", "", "", "MainImage", false)]
    public class MainImageSelector : IAutoGRAPHModule
    {
        /// <summary>The shell provider of the first settings request.</summary>
        protected IZennoDor baseShellProvider;

        public MainImageSelector()
        {
        }

        void IAutoGRAPHModule.Initialize(IZennoDor shellProvider) { }

        Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type iType) => null;

        IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IZennoDor shellProvider, SettingsType type, ElementType element)
        {
            if (baseShellProvider == null)
                baseShellProvider = shellProvider;
            if (type == SettingsType.Common && element == ElementType.Module)
                return new IAutoGRAPHSettings[] { new ModComSettings() };
            if (type == SettingsType.InElement)
                return new IAutoGRAPHSettings[] { new GrpElmComSettings() };
            return null;
        }

        SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IZennoDor shellProvider, object settingsObject, List<string> validatingLog, Guid guid)
        {
            return new SettingsValidateResult(false, settingsObject);
        }

        public virtual void FireChanges(IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
        }

        void IAutoGRAPHModule.ImportSettings(ElementType element, string fileType, Dictionary<string, string> dict, object modComSettingsObject, object modIndSettingsObject,
            ref object grpComSettingsObject, ref object grpIndSettingsObject, ref object elmComSettingsObject, ref object elmIndSettingsObject, int serialNo)
        {
        }

        void IAutoGRAPHModule.ImportSettings(ElementType element, string fileType, Dictionary<string, Dictionary<string, ElementImportData>> dict, object modComSettingsObject, object modIndSettingsObject,
            ref object grpComSettingsObject, ref object grpIndSettingsObject, ref object elmComSettingsObject, ref object elmIndSettingsObject, int serialNo)
        {
        }

        void IAutoGRAPHModule.Close(IZennoDor shellProvider) { }

        IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IZennoDor shellProvider, Guid guid) => null;
    }
}
