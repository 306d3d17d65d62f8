/*
 * Serves the UI side of a device data handler, forwarding its calls to other parts of the shell.
 * Source-change notices go to the OLE server module named in the shell settings. The three Online
 * setters pass text, visibility and position to the shell's Online window. Photo folders are
 * gathered from every linked device database.
 */
using System.Collections.Generic;
using System.Linq;

namespace ZennoDor.UI.Classes.ModuleProviders
{
    public class DeviceDataHandlerProvider : ZennoDor.Classes.ModuleProviders.DeviceDataHandlerProvider, GarraTix.UI.ModuleProviders.IDeviceDataHandlerProvider
    {
        protected internal DeviceDataHandlerProvider(ShellProvider shell, InstalledModule installedModule) : base(shell, installedModule) { }

        /// <summary>
        /// Does nothing when the shell settings hold no OLE server module. Otherwise that module
        /// gets only the change type, with no source GUID.
        /// </summary>
        protected override void InvalidSourcesOleServer(GarraTix.SourceChangeType changeType)
        {
            var om = (InstalledModule)((ZennoDor.Classes.ModuleProviders.ModuleProvider)this).Shell.settings.oleServerModule;
            if (om != null)
            {
                ((GarraTix.UI.IOLEServer)om.Module).InvalidSources((GarraTix.UI.IZennoDor)om.CreateShellProvider(((ZennoDor.Classes.ModuleProviders.ModuleProvider)this).Shell), changeType);
            }
        }

        #region Текст в окне Online для отображения подключения бд устройств
        /// <summary>
        /// Each Online setter runs its ShellProvider call inside InCrossWorking, tagged with
        /// IDeviceDataHandler. Shell must be a ShellProvider, or the cast throws.
        /// </summary>
        public void SetOnlineText (string controlString, string text)
        {
            ((ZennoDor.Classes.ModuleProviders.ModuleProvider)this).Shell.InCrossWorking(() =>
            ((ShellProvider)((ZennoDor.Classes.ModuleProviders.ModuleProvider)this).Shell).SetOnlineText(controlString, text), typeof(GarraTix.IDeviceDataHandler));
        }
        #endregion Текст в окне Online для отображения подключения бд устройств
        #region Видимость в окне Online строки для отображения подключения бд устройств
        public void SetOnlineVisible (bool visible)
        {
            ((ZennoDor.Classes.ModuleProviders.ModuleProvider)this).Shell.InCrossWorking(() =>
            ((ShellProvider)((ZennoDor.Classes.ModuleProviders.ModuleProvider)this).Shell).SetOnlineVisible(visible), typeof(GarraTix.IDeviceDataHandler));
        }
        #endregion Видимость в окне Online строки для отображения подключения бд устройств
        #region Позиция подключения бд в окне Online
        public void SetOnlinePosition(int pos)
        {
            ((ZennoDor.Classes.ModuleProviders.ModuleProvider)this).Shell.InCrossWorking(() =>
            ((ShellProvider)((ZennoDor.Classes.ModuleProviders.ModuleProvider)this).Shell).SetOnlinePosition(pos), typeof(GarraTix.IDeviceDataHandler));
        }
        #endregion Позиция подключения бд в окне Online

        /// <summary>
        /// Asks each linked module that is an IDeviceDataBase for its photo folder, in link order.
        /// Paths that are null, empty or whitespace are skipped. For example, databases that return
        /// a folder path and " " give a one-element array.
        /// </summary>
        public override string[] GetPhotoFolders()
        {
            string[] r = ((ZennoDor.Classes.ModuleProviders.ModuleProvider)this).Shell.InCrossWorking<string[]>(() =>
            {
                List<string> paths = new List<string>();

                foreach (var module in InstalledModule.GetLinkedModules(typeof(GarraTix.IDeviceDataHandler)))
                {
                    var dbmodule = module.Module as GarraTix.IDeviceDataBase;
                    if (dbmodule == null)
                        continue;
                    var path = dbmodule.GetPhotoFolder((GarraTix.IZennoDor)module.CreateShellProvider(((ZennoDor.Classes.ModuleProviders.ModuleProvider)this).Shell));
                    if (string.IsNullOrWhiteSpace(path))
                        continue;
                    paths.Add(path);
                }

                // With no usable paths the result is null, not an empty array, so callers must
                // check for null.
                if (!paths.Any() == true)
                    return null;
                return paths.ToArray();
            }, typeof(GarraTix.IDeviceDataHandler));
            return r;
        }
    }
}
