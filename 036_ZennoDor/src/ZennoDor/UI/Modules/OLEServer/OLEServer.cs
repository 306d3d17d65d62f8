/*
 * Plugs an OLE server into the host as a module and forwards host change events to the shell's OLE
 * server. Initialize stores the shell. FireChanges reacts only to device elements with selection,
 * settings or trip flags: it records the element, may start the cars loader, and notifies the OLE
 * server that car lists changed. InvalidSources forwards DataCar changes as an online-data
 * notification. Most other module members return null or do nothing.
 */
using GarraTix;
using ZennoDor.Classes;
using System;
using System.Collections.Generic;
using GarraTix.UI;

namespace ZennoDor.UI.Modules.OLEServer
{
    [ModuleInfo("OLE server", "", "OLE Server", "OLEServer", false)]
    public class OLEServer : IOLEServer, GarraTix.UI.IAutoGRAPHModule, GarraTix.IAutoGRAPHModule
    {
        #region IAutoGRAPHModule Implementation
        /// <summary>
        /// Set by Initialize and exposed through IOLEServer.ShellProvider; null until then.
        /// </summary>
        GarraTix.UI.IZennoDor shellProvider;
        /// <summary>
        /// Set only by FireChanges after its checks, so once assigned it holds Device.
        /// </summary>
        protected ElementType _element;

        public ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor shellProvider, SettingsType type, ElementType element,
            ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject,
            object grpComSettingsObject, object elmComSettingsObject)
        {
            // Returns null, so the module supplies no controls.
            return null;
        }

        void GarraTix.IAutoGRAPHModule.Initialize(GarraTix.IZennoDor shell)
        {
            // The explicit cast throws InvalidCastException if the shell does not implement the UI
            // interface.
            this.shellProvider = (GarraTix.UI.IZennoDor)shell;
        }

        Tuple<string, string> GarraTix.IAutoGRAPHModule.RecommendedClassName(Type type)
        {
            // Both selector interfaces get an empty first item and this class's full type name;
            // any other type gets null.
            if (type == typeof(GarraTix.IDeviceSelector))
            {
                return new Tuple<string, string>(string.Empty, this.GetType().FullName);
            }

            if (type == typeof(GarraTix.ITripsSelector))
                return new Tuple<string, string>(string.Empty, this.GetType().FullName);

            return null;
        }

        IAutoGRAPHSettings[] GarraTix.IAutoGRAPHModule.GetSettingsObject(GarraTix.IZennoDor shellProvider, SettingsType setType, ElementType element)
        {
            return null;
        }

        SettingsValidateResult GarraTix.IAutoGRAPHModule.SettingsObjectValidate(GarraTix.IZennoDor shellProvider, object obj, List<string> messages, Guid uniqueKey)
        {
            // Validation always reports failure and hands back the same object.
            return new SettingsValidateResult(false, obj);
        }

        void GarraTix.IAutoGRAPHModule.FireChanges(GarraTix.IZennoDor shellProvider, SettingsType setType, ElementType element,
            PrevSettingsDelegates prevSettings, Guid uniqueKey)
        {
            // Only device elements are handled; all others return at once.
            if (element != ElementType.Device)
            {
                return;
            }

            // Any one of the four flags is enough; with none of them set, nothing happens.
            if (!(setType.HasFlag(SettingsType.SelectDevice) || setType.HasFlag(SettingsType.DeviceSettings) ||
                setType.HasFlag(SettingsType.SelectTrip) || setType.HasFlag(SettingsType.TripGraphElement)))
            {
                return;
            }

            this._element = element;

            // The loader starts only when OLE is enabled and it is not already running; the change
            // notification below is sent either way, through the passed shell rather than the
            // stored field.
            if (!GlobalSettings.IsOleDisabled && !AppBootstrap.MainWindow.bwCarsLoader.IsBusy)
            {
                AppBootstrap.MainWindow.bwCarsLoader.RunWorkerAsync();
            }

            ((GarraTix.UI.IZennoDor)shellProvider).OleServer.OnChangeCarsLists();
        }

        void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shellProvider, ServerLog log, HostSetting hostSettings, Guid uniqueKey)
        {
        }

        void GarraTix.IAutoGRAPHModule.ImportSettings(ElementType elementType, string elementRoot,
                                             Dictionary<string, string> data, object grpCommonSettingsObject,
                                             object elmCommonSettingsObject, ref object comSettingsObject,
                                             ref object insSettingsObj, ref object grpSettingsObject,
                                             ref object elmSettingsObject, int version)
        {
        }

        void GarraTix.IAutoGRAPHModule.ImportSettings(ElementType elementType, string elementRoot,
            Dictionary<string, Dictionary<string, ElementImportData>> data, object grpCommonSettingsObject,
            object elmCommonSettingsObject, ref object comSettingsObject, ref object insSettingsObj,
            ref object grpSettingsObject, ref object elmSettingsObject, int version)
        {
        }

        /// <summary>
        /// Close does nothing here.
        /// </summary>
        void GarraTix.IAutoGRAPHModule.Close(GarraTix.IZennoDor shellProvider)
        {
        }

        IEnumerable<IAutoGRAPHSettings> GarraTix.IAutoGRAPHModule.GetAffectCalculationSettings(GarraTix.IZennoDor shellProvider, Guid elementID)
        {
            return null;
        }
        #endregion

        #region IOLEServer Implementation

        GarraTix.UI.IZennoDor IOLEServer.ShellProvider { get { return this.shellProvider; } }
        ElementType IOLEServer.Element { get { return this._element; } }

        void IOLEServer.InvalidSources(GarraTix.UI.IZennoDor shellProvider, SourceChangeType type)
        {
            // Only the DataCar flag triggers the online-data notification; other change types are
            // ignored.
            if (type.HasFlag(SourceChangeType.DataCar))
                shellProvider.OleServer.OnReceiveOnlineData();
        }

        #endregion
    }
}
