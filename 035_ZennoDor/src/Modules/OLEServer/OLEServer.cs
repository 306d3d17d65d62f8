/*
 * Connects an OLE server module to the host shell and keeps its OLE connection in step with trip
 * settings. Initialize stores the shell provider, which the ShellProvider property returns.
 * FireChanges records the element and refreshes the connection when trip display, content, curve
 * or marker settings change. Before refreshing, it initializes OLE data for the AGRAPH editor
 * unless OLE is disabled globally. InvalidSources resets the connection when the server source
 * changes. The remaining interface members return null, return an invalid result, or do nothing.
 */
using System;
using System.Collections.Generic;
using GarraTix;

namespace ZennoDor.Modules.OLEServer
{
    [ModuleInfo("OLE server", "", "OLE Server", false)]
    public class OLEServer: GarraTix.IOLEServer
    {
        IZennoDor shellProvider;

        ElementType element;
        #region IAutoGRAPHModule Members

        void IAutoGRAPHModule.Initialize(IZennoDor shellProvider)
        {
            this.shellProvider = shellProvider;
        }

        /// <summary>
        /// IsAssignableFrom is true when t is the selector interface or a type it derives from. So
        /// typeof(object) passes the first test and gets the device name, and types unrelated to
        /// both get null.
        /// </summary>
        Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type t)
        {
            if (t.IsAssignableFrom(typeof(GarraTix.IDeviceSelector)))
            {
                return new Tuple<string, string>(string.Empty, "OLE-сервер устройства");
            }
            if (t.IsAssignableFrom(typeof(GarraTix.ITripsSelector)))
            {
                return new Tuple<string, string>(string.Empty, "OLE-сервер поездки");
            }
            return null;
        }

        IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IZennoDor shellProvider, SettingsType settingsType, ElementType element)
        {
            return null;
        }

        ModuleControl[] IAutoGRAPHModule.GetModuleControls(IZennoDor sell, SettingsType type, ElementType element, ModuleControlsFlags flag, object target, object o1, object o2, object o3)
        {
            return null;
        }

        SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IZennoDor shellProvider, object settingsObject, List<string> verificationTokens, Guid verificationKey)
        {
            // Always reports the settings as invalid and returns the object unchanged.
            return new SettingsValidateResult(false, settingsObject);
        }

        void IAutoGRAPHModule.FireChanges(IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates prevSettings, Guid verificationKey)
        {
            // Continues only for trip elements whose change set has at least one of the four
            // flags. For example, Trip with Display passes, while a non-trip element, or Trip
            // without these flags, returns.
            if (element != ElementType.Trip || (!types.HasFlag(SettingsType.Display) && !types.HasFlag(SettingsType.Content) && !types.HasFlag(SettingsType.Curves) && !types.HasFlag(SettingsType.Markers)))
            {
                return;
            }
            this.element = element;
            if (!ZennoDor.Classes.GlobalSettings.IsOleDisabled)
            {
                if (!OLE.Data.CheckEditor(EditorType.AGRAPH))
                {
                    OLE.Data.Init(EditorType.AGRAPH);
                }
            }
            // Runs even when OLE is disabled, and it uses the shell passed in rather than the
            // stored field.
            shellProvider.OLEConnection.Refresh();
        }

        void IAutoGRAPHModule.ServerLog(IZennoDor shellProvider, GarraTix.ServerLog log, GarraTix.HostSetting parentHostSetting, Guid key)
        {
        }

        void IAutoGRAPHModule.ImportSettings(ElementType importInRecord, string filename, Dictionary<string, string> remapping, object target2, object origin2, ref object target, ref object origin, ref object origin_field, ref object target_field, int counterImport)
        {
        }

        void IAutoGRAPHModule.Close(IZennoDor shellProvider)
        {
        }

        IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IZennoDor shellProvider, Guid token)
        {
            return null;
        }
        #endregion

        #region IOLEServer Members

        void IOLEServer.InvalidSources(IZennoDor shellProvider, SourceChangeType changed)
        {
            // Ignores other change kinds. Only a server change drops the connection.
            if (changed.HasFlag(SourceChangeType.Server))
            {
                shellProvider.OLEConnection.Reset();
            }
        }

        IZennoDor IOLEServer.ShellProvider
        {
            get { return shellProvider; }
        }

        ElementType IOLEServer.Element
        {
            get { return element; }
        }

        #endregion

    }
}
