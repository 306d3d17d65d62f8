/*
 * UI-side data handler provider that extends the base handler provider with Online-window controls
 * and a photo-folder lookup. Each Online setter forwards its value to the ShellProvider inside
 * Shell.InCrossWorking, tagged with the IDeviceDataHandler type. GetPhotoFolders gathers the photo
 * folders of the linked modules that are device databases. InvalidSourcesOleServer overrides the
 * base hook and passes a source change on to the OLE server module set in shell settings.
 */
using ZennoDor;
using ZennoDor.Classes.ModuleProviders;
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using System.Linq;
using System.Collections.Generic;
using IDeviceDataHandler = GarraTix.IDeviceDataHandler;


namespace ZennoDor.UI.Classes.ModuleProviders
{
    public class DeviceDataHandlerProvider : ZennoDor.Classes.ModuleProviders.DeviceDataHandlerProvider, IDeviceDataHandlerProvider
    {
        protected internal DeviceDataHandlerProvider(ShellProvider shell, InstalledModule installedModule) : base(shell, installedModule) { }

        /// <summary>
        /// The text (and hint) of the device-database line in the Online window, set through the shell.
        /// </summary>
        public void SetOnlineText(string text, string hint)
        {
            Shell.InCrossWorking(() => ((ShellProvider)Shell).SetOnlineText(text, hint), typeof(GarraTix.IDeviceDataHandler));
        }

        /// <summary>
        /// Does nothing when no OLE server module is configured; the cast needs the configured
        /// module to implement IOLEServer.
        /// </summary>
        protected override void InvalidSourcesOleServer(SourceChangeType changeType)
        {
            InstalledModule m = (InstalledModule)Shell.settings.oleServerModule;
            if (m != null)
                ((IOLEServer)m.Module).InvalidSources((GarraTix.UI.IZennoDor)m.CreateShellProvider(Shell), changeType);
        }

        public override string[] GetPhotoFolders()
        {
            return Shell.InCrossWorking(() =>
            {
                List<string> res = new List<string>();
                foreach (var item in InstalledModule.GetLinkedModules(typeof(IDeviceDataHandler)))
                {
                    // Linked modules that are not device databases are skipped; db only serves as
                    // the type test.
                    GarraTix.IDeviceDataBase db = item.Module as GarraTix.IDeviceDataBase;
                    if (db != null)
                    {
                        string path = ((GarraTix.IDeviceDataBase)item.Module).GetPhotoFolder(item.CreateShellProvider(Shell));
                        // Null, empty or whitespace-only paths are dropped, so two databases that
                        // return "D:\photos" and "" give a one-item array.
                        if (!string.IsNullOrWhiteSpace(path))
                            res.Add(path);
                    }
                }

                // Returns null rather than an empty array when no folder was found, so callers
                // must check for null.
                if (!res.Any())
                    return null;
                return res.ToArray();
            }, typeof(IDeviceDataHandler));
        }


        public void SetOnlineVisible(bool visible)
        {
            Shell.InCrossWorking(() => { ((ShellProvider)Shell).SetOnlineVisible(visible); }, typeof(IDeviceDataHandler));
        }
        /// <summary>
        /// pos is passed on unchanged, with no range check at this level.
        /// </summary>
        public void SetOnlinePosition(int pos)
        {
            Shell.InCrossWorking(() => { ((ShellProvider)Shell).SetOnlinePosition(pos); }, typeof(IDeviceDataHandler));
        }
    }
}
