using System;
using System.Collections.Generic;
using GarraTix;

namespace AutoGRAPHFinder
{
    /// <summary>
    /// The finder module: searches the selected devices' data for visits to the selected geofences in
    /// a period. Its panel (ucFinderViewer) keeps its state in setModulFinder; the UI part derives
    /// from this class to give the panel.
    /// </summary>
    [ModuleInfo("Finder", "Basic", "Finds the objects that visited the selected geofences in a period", false)]
    public class Finder : IViewer
    {
        Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type type)
        {
            return null;
        }

        IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IZennoDor shellProvider, SettingsType type, ElementType element)
        {
            return type == SettingsType.ViewSetting ? new IAutoGRAPHSettings[] { new setModulFinder() } : null;
        }

        void IAutoGRAPHModule.Initialize(IZennoDor shellProvider)
        {
        }

        SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IZennoDor shellProvider, object settings, List<string> errorMessages, Guid senderGuid)
        {
            return new SettingsValidateResult(false, settings);
        }

        public virtual void FireChanges(IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
        }

        public virtual void InvalidSources(IZennoDor shellProvider, SourceChangeType changeType, Guid senderGuid)
        {
        }

        void IAutoGRAPHModule.ImportSettings(ElementType element, string fileType, Dictionary<string, string> dict, object modComSettingsObject, object modIndSettingsObject, ref object grpComSettingsObject, ref object grpIndSettingsObject, ref object elmComSettingsObject, ref object elmIndSettingsObject, int serialNo)
        {
        }

        void IAutoGRAPHModule.ImportSettings(ElementType element, string fileType, Dictionary<string, Dictionary<string, ElementImportData>> dict, object modComSettingsObject, object modIndSettingsObject, ref object grpComSettingsObject, ref object grpIndSettingsObject, ref object elmComSettingsObject, ref object elmIndSettingsObject, int serialNo)
        {
        }

        public virtual void Close(IZennoDor shellProvider)
        {
        }

        IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IZennoDor shellProvider, Guid guid)
        {
            yield break;
        }
    }
}
