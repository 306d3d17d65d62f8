/*
 * Module that supplies the time-zone settings page. Asked for device-group settings of a
 * groups-of-devices element, it returns one new GrpDevComSettings; for every other settings type
 * or element it returns null. It keeps the first shell provider it receives in GetSettingsObject.
 * Its other members do nothing, validate nothing or return null, so no call order is required.
 */
using GarraTix;
using System;
using System.Collections.Generic;

namespace ZennoDor.Modules.TimeZoneSelector
{
  [ModuleInfo("Time zone", "", "", "TimeZone", false)]
  public class TimeZoneSelector : IAutoGRAPHModule
  {
    /// <summary>
    /// Set lazily from GetSettingsObject; stays null until that method has run with a non-null
    /// shell.
    /// </summary>
    IZennoDor shell;
    void IAutoGRAPHModule.Initialize(IZennoDor shellProvider) { }

    Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type t) => null;

    #region Settings

    IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IZennoDor shellProvider, SettingsType type, ElementType elementType)
    {
      // Only assigned while still null, so later calls with a different shell do not replace the
      // first one.
      if(this.shell == null)
        this.shell = shellProvider;

      if(type == SettingsType.deviceGroup)
      {
        switch(elementType)
        {
          // Reports get no time-zone settings; this case returns the same null as the default
          // branch.
          case ElementType.Report:
            return null;

          case ElementType.GroupsDevices:
            return new IAutoGRAPHSettings[] { new GrpDevComSettings() };

          default:
            return null;
        }
      }
      return null;
    }

    SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IZennoDor shellProvider, object settingsObject, List<string> meassages, Guid pageId)
    {
      return new SettingsValidateResult(false, settingsObject);
    }

    void IAutoGRAPHModule.FireChanges(IZennoDor shellProvider, SettingsType settingsType, ElementType elementType, PrevSettingsDelegates settingsDelegates, Guid pageId)
    {
    }

    void IAutoGRAPHModule.ImportSettings(ElementType elementType, string moduleName,
                                Dictionary<string, string> mappings,
                                object source_mainSettingsObject, object source_viewSettingsObject,
                                ref object new_mainSettingsObject,
                                ref object new_viewSettingsObject, ref object new_mapSettingsObject,
                                ref object new_reportViewSettingsObject, int importOption)
    {
    }

    void IAutoGRAPHModule.ImportSettings(ElementType elementType, string moduleName,
                                Dictionary<string, Dictionary<string, ElementImportData>> sourceSettings,
                                object destination_mainSettingsObject, object destination_viewSettingsObject,
                                ref object new_mainSettingsObject,
                                ref object new_viewSettingsObject, ref object new_mapSettingsObject,
                                ref object new_reportViewSettingsObject, int importOption)
    {
    }

    void IAutoGRAPHModule.Close(IZennoDor shellProvider) { }

    /// <summary>
    /// Returns null, not an empty sequence, so a caller that enumerates the result must check for
    /// null first.
    /// </summary>
    IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IZennoDor shellProvider, Guid pageId) => null;

    #endregion Settings
  }
}
