/*
 * Registers the Stages module with the shell and acts as its viewer. It hands out settings objects
 * by settings type and element kind. Most interface members are empty or return null.
 * InvalidSources turns source change notices into UpdateParameters calls. A flag carries a data
 * change forward, so the next period or visible-region change also forces the fixed columns to be
 * rebuilt.
 */
using System;
using System.Collections.Generic;
using GarraTix;

namespace ZennoDor.Modules.StagesViewer;

[ModuleInfo("Stages", "", "Lists of parks, periods of power loss, navigation signal, refills and drains, etc.", "StagesViewer", false)]
public class StagesViewer : IViewer, IAutoGRAPHModule
{
    protected IZennoDor _shellProvider;
    protected Guid _currTsDeviceGuid;
    protected SourceInfo _currSourceInfo;

    #region -------------------------------------->>> |Interfaces impementation| <<<----------------------------------

    void IAutoGRAPHModule.Initialize(IZennoDor shellProvider) { }

    /// <summary>
    /// View settings come back for any element. Common and individual module settings are returned
    /// only for the Application element, and any other combination yields null.
    /// </summary>
    IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IZennoDor shellProvider, SettingsType type, ElementType element)
    {
        if (type == SettingsType.view) return new IAutoGRAPHSettings[] { new ViewSettings() };
        if (element != ElementType.Application) return null;
        return type == SettingsType.ModuleCommon ? new IAutoGRAPHSettings[] { new ModComSettings() } :
               type == SettingsType.ModuleIndividual ? new IAutoGRAPHSettings[] { new ModIndSettings() } : null;
    }

    Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(System.Type interfaceType)
    {
        // Gives a pair of empty strings for the device, geo-fence, trips and player interfaces,
        // and null for every other type.
        return interfaceType == typeof(IDeviceSelector) ? new Tuple<string, string>(string.Empty, "") :
               interfaceType == typeof(IGeoFenceSelector) ? new Tuple<string, string>(string.Empty, "") :
               interfaceType == typeof(ITripsSelector) ? new Tuple<string, string>(string.Empty, "") :
               interfaceType == typeof(IViewersPlayer) ? new Tuple<string, string>(string.Empty, "") : null;
    }

    SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IZennoDor shellProvider, object settings2validate,
                                                        List<string> settingsNames, Guid senderGuid)
    {
        // Always reports false and returns the same object it was given.
        return new SettingsValidateResult(false, settings2validate);
    }

    public virtual void FireChanges(IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
    {
    }

    void IAutoGRAPHModule.ImportSettings(ElementType moduleElementType, string objName, Dictionary<string, string> fromDic, object oldObject, object newObject,
                                        ref object changedStore, ref object changesAccept, ref object changesRollback,
                                        ref object oldReference, int language)
    { }

    void IAutoGRAPHModule.ImportSettings(ElementType moduleElementType, string objName, Dictionary<string, Dictionary<string, ElementImportData>> fromDic,
                                        object oldObject, object newObject,
                                        ref object changedStore, ref object changesAccept, ref object changesRollback,
                                        ref object oldReference, int language)
    { }

    public virtual void Close(IZennoDor shellProvider) { }

    /// <summary>
    /// Returning null means this module names no settings that affect calculation.
    /// </summary>
    IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IZennoDor shellProvider, Guid tsDevGuid)
    {
        return null;
    }
    #endregion

    /// <summary>
    /// Set by a Data change and cleared by the next SelectedPeriod or VisibleRegion change, so only
    /// that first following call forces the rebuild.
    /// </summary>
    private bool _waitInvalidation;
    void IViewer.InvalidSources(IZennoDor shellProvider, SourceChangeType changeType, Guid currTsDeviceGuid)
    {
        // Trace: Data calls UpdateParameters(true) and sets the flag. A following VisibleRegion
        // call passes true and clears the flag. The next VisibleRegion call passes false. Change
        // types with no case here are ignored.
        switch (changeType)
        {
            case SourceChangeType.CounterFog:
                UpdateParameters(shellProvider, true);
                break;
            case SourceChangeType.Data:
                UpdateParameters(shellProvider, true);
                _waitInvalidation = true;
                break;
            case SourceChangeType.SelectedPeriod:
            case SourceChangeType.VisibleRegion:
                UpdateParameters(shellProvider, _waitInvalidation);
                _waitInvalidation = false;
                break;
        }
    }

    /// <summary>
    /// Empty here; it is virtual so a derived viewer can supply the refresh.
    /// </summary>
    public virtual void UpdateParameters(IZennoDor shellProvider, bool forceRecreateFixedColumns) { }

}
