/*
 * Connects a WinForms viewer module to the modules it is linked with, so the viewer can read and
 * change their state through one provider. Those modules are trips, device, geofence, driver and
 * implement selectors, data handlers, databases, players and a time-span selector. Most public
 * methods follow one path: inside Shell.InCrossWorking they find a linked module with
 * InstalledModule.GetModuleWhichLinkTo for an interface type, build that module's own shell
 * provider with CreateShellProvider(Shell), cast the module to its UI interface and forward the
 * call. When the link is missing they return a neutral value such as Guid.Empty, null, false,
 * DateTime.MinValue, 0 or -1 rather than throwing, so callers must test for these. A few members
 * stand apart: scaling of area pictures, overrides of base hooks, and database calls that search
 * the shell's whole installed-module list by GUID.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using GarraTix;
using GarraTix.UI.ModuleProviders;
using ZennoDor;
using ZennoDor.UI.Modules.DeviceDataHandler;
using ZennoDor.Extenders;
using System.IO;
using System.Drawing;
using System.Threading;

namespace ZennoDor.UI.Classes.ModuleProviders
{
    /// <summary>
    /// Провайдер модуля просмотра под WinForms
    /// </summary>
    public partial class ViewerProvider : ZennoDor.Classes.ModuleProviders.ViewerProvider, IViewerProvider
    {
        /// <summary>
        /// Internal, so only code in the same assembly can create this provider; both arguments are
        /// handed unchanged to the base constructor.
        /// </summary>
        internal ViewerProvider(ZennoDor.ShellProvider shellProvider, ZennoDor.InstalledModule installedModule)
            : base(shellProvider, installedModule)
        { }


        /// <summary>
        /// Only a UI DeviceDataHandler gets its image cache reinitialised; for any other module, or
        /// null, the as-cast yields null and the method returns with no effect.
        /// </summary>
        protected override void InitNewCasheImages(GarraTix.IAutoGRAPHModule module)
        {
            DeviceDataHandler module2 = module as DeviceDataHandler;
            if (module2 == null)
                return;

            module2.InitNewCacheImages();
        }


        /// <summary>
        /// The module argument is not read; the answer depends only on whether this provider's own
        /// installed module implements IOLEServer.
        /// </summary>
        protected override bool IsOleServer(GarraTix.IAutoGRAPHModule module)
        {
			return InstalledModule.Module is GarraTix.UI.IOLEServer;
		}


        /// <summary>
        /// Only the shell provider and the guid reach the handler; the handler module, AGA object,
        /// time zone and preload flag are accepted to match the overridden signature but are not
        /// passed on. A shell provider that is not a GarraTix.UI.IZennoDor makes the cast throw
        /// InvalidCastException.
        /// </summary>
        protected override GarraTix.OnlineInfo[] GetOnlineInfoArray(GarraTix.IDeviceDataHandler hModule, ZennoDor.InstalledModule handlerModule, GarraTix.IZennoDor handlerShellProvider, Guid guid, IDisposable aga2Obj, TimeZoneInfo alternateTimeZoneInfo, bool preloadCasheFiles = false)
        {
            return hModule.GetOnlineInfoArray((GarraTix.UI.IZennoDor)handlerShellProvider, guid);
        }


        /// <summary>
        /// Asks the trips selector, not the device selector, for its current group or device.
        /// Guid.Empty comes back when no trips selector is linked, so callers can't tell that case
        /// apart from a selector whose own answer is Guid.Empty.
        /// </summary>
        public Guid GetCurrentTSGroupOrDevice()
        {
            // The lookup runs as a lambda handed to Shell.InCrossWorking together with
            // typeof(IViewer), and this method returns what InCrossWorking returns for it.
            return Shell.InCrossWorking(() =>
            {
                // The link is looked up by interface type from this viewer's installed module; the
                // null check below treats a missing link as a normal case rather than an error.
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (selector != null)
                    return ((GarraTix.UI.ITripsSelector)selector.Module).GetCurrentGroupOrDevice((GarraTix.UI.IZennoDor)selector.CreateShellProvider(Shell));

                return Guid.Empty;
            }, typeof(IViewer));
        }


        /// <summary>
        /// C# does not let a lambda capture out parameters, so the guid is written to the captured
        /// local guidToRet and the two dictionaries travel back as a Tuple. Both are copied into
        /// the out parameters only after InCrossWorking has returned.
        /// </summary>
        public Guid GetCurrentTSGroupOrDevice(out Dictionary<GroupOrElementInfo, bool> geoFenceInfo, out Dictionary<PropertyTable, bool> visibleGFTables)
        {
            Guid guidToRet = Guid.Empty;

            var toret = Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (selector != null)
                {
                    guidToRet = ((GarraTix.UI.ITripsSelector)selector.Module).GetCurrentGroupOrDevice((GarraTix.UI.IZennoDor)selector.CreateShellProvider(Shell), out Dictionary<GroupOrElementInfo, bool> gfInfo, out Dictionary<PropertyTable, bool> gfTables);
                    return new Tuple<Dictionary<GroupOrElementInfo, bool>, Dictionary<PropertyTable, bool>>(gfInfo, gfTables);
                }

                // A null tuple signals that no trips selector is linked; the null-conditional
                // reads below then set both out dictionaries to null while the guid stays
                // Guid.Empty.
                return null;
            }, typeof(IViewer));

            geoFenceInfo = toret?.Item1;
            visibleGFTables = toret?.Item2;

            return guidToRet;
        }




        /// <summary>
        /// Loads the picture at fileName and scales it to fit inside 800×600 while keeping its
        /// aspect ratio. A path with no file yields null instead of an exception.
        /// </summary>
        public override System.Drawing.Image GetAreaImage(string fileName)
        {
            if (!File.Exists(fileName))
                return null;

            // A Bitmap built from a file keeps that file locked until it is disposed, so the
            // source is loaded into a temporary that the using block releases. The scaled copy
            // returned below is a separate bitmap that the caller owns and must dispose.
            using (Bitmap tmpBitmap = new Bitmap(fileName))
            {
                int maxWidth = 800;
                int maxHeight = 600;
                int w, h;
                // Compares aspect ratios by cross-multiplying integers instead of dividing: true
                // means the image is wider than 4:3, so width is the limiting side. Example: for
                // 1600×900, 1600·600 = 960000 > 800·900 = 720000, so w = 800 and h =
                // round(800·900/1600) = 450.
                if (tmpBitmap.Width * maxHeight > maxWidth * tmpBitmap.Height)
                {
                    w = maxWidth;
                    // The double cast forces floating-point division before rounding; AwayFromZero
                    // turns a positive .5 result upward, so 450.5 would become 451.
                    h = (int)Math.Round(maxWidth * (double)tmpBitmap.Height / tmpBitmap.Width, MidpointRounding.AwayFromZero);
                }
                else
                {
                    // Images taller than 4:3, or exactly 4:3, are bounded by height. Example:
                    // 600×900 gives 360000 ≤ 720000, so w = round(600·600/900) = 400 and h = 600.
                    // A 400×300 image ties and is enlarged to 800×600, so small pictures are
                    // scaled up as well as down.
                    w = (int)Math.Round(maxHeight * (double)tmpBitmap.Width / tmpBitmap.Height, MidpointRounding.AwayFromZero);
                    h = maxHeight;
                }

                // Bitmap(Image, int, int) draws a resized copy, so the result stays valid after
                // tmpBitmap is disposed at the end of the using block.
                return new Bitmap(tmpBitmap, w, h);
            }
        }


        /// <summary>
        /// Uses the same captured-local pattern as the dictionary overload: guidToRet and siToRet
        /// are filled inside the lambda and copied out afterwards. Without a trips selector the
        /// caller gets Guid.Empty and a null SourceInfo.
        /// </summary>
        public Guid GetCurrentTSGroupOrDevice(out SourceInfo sourceInfo)
        {
            Guid guidToRet = Guid.Empty;
            SourceInfo siToRet = null;

            // The value InCrossWorking produces is discarded here; only the captured locals carry
            // the outcome.
            Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (selector != null)
                    guidToRet = ((GarraTix.UI.ITripsSelector)selector.Module).GetCurrentGroupOrDevice((GarraTix.UI.IZennoDor)selector.CreateShellProvider(Shell), out siToRet);
            }, typeof(IViewer));

            sourceInfo = siToRet;
            return guidToRet;
        }

        /// <summary>
        /// Same as GetCurrentTSGroupOrDevice, but the question goes to the device selector instead
        /// of the trips selector; the fallback is again Guid.Empty.
        /// </summary>
        public Guid GetCurrentDSGroupOrDevice()
        {
            return Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                if (selector != null)
                    return ((GarraTix.UI.IDeviceSelector)selector.Module).GetCurrentGroupOrDevice((GarraTix.UI.IZennoDor)selector.CreateShellProvider(Shell));

                return Guid.Empty;
            }, typeof(IViewer));
        }


        /// <summary>
        /// Device-selector version of the SourceInfo overload, using captured locals for the out
        /// value because the lambda cannot write an out parameter.
        /// </summary>
        public Guid GetCurrentDSGroupOrDevice(out SourceInfo sourceInfo)
        {
            Guid guidToRet = Guid.Empty;
            SourceInfo siToRet = null;

            Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                if (selector != null)
                    guidToRet = ((GarraTix.UI.IDeviceSelector)selector.Module).GetCurrentGroupOrDevice((GarraTix.UI.IZennoDor)selector.CreateShellProvider(Shell), out siToRet);
            }, typeof(IViewer));

            sourceInfo = siToRet;
            return guidToRet;
        }


        /// <summary>
        /// Reads the geofence selector's current group or geofence; Guid.Empty when no geofence
        /// selector is linked.
        /// </summary>
        public Guid GetCurrentGSGroupOrGeoFence()
        {
            return Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(IGeoFenceSelector));
                if (selector != null)
                    return ((GarraTix.UI.IGeoFenceSelector)selector.Module).GetCurrentGroupOrGeoFence((GarraTix.UI.IZennoDor)selector.CreateShellProvider(Shell));

                return Guid.Empty;
            }, typeof(IViewer));
        }


        /// <summary>
        /// Unlike its neighbours, this lookup and GetCurrentISGroupOrImplement pass
        /// typeof(IPropertyCard) instead of typeof(IViewer) to InCrossWorking.
        /// </summary>
        public Guid GetCurrentDrSGroupOrDriver()
        {
            return Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(IDriverSelector));
                if (selector != null)
                    return ((GarraTix.UI.IDriverSelector)selector.Module).GetCurrentGroupOrDriver((GarraTix.UI.IZennoDor)selector.CreateShellProvider(Shell));

                return Guid.Empty;
            }, typeof(IPropertyCard));
        }


        /// <summary>
        /// Implement-selector lookup with the same IPropertyCard argument and Guid.Empty fallback
        /// as the driver lookup above.
        /// </summary>
        public Guid GetCurrentISGroupOrImplement()
        {
            return Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(IImplementSelector));
                if (selector != null)
                    return ((GarraTix.UI.IImplementSelector)selector.Module).GetCurrentGroupOrImplement((GarraTix.UI.IZennoDor)selector.CreateShellProvider(Shell));

                return Guid.Empty;
            }, typeof(IPropertyCard));
        }


        /// <summary>
        /// Returns false both when the device selector reports no grouping and when no device
        /// selector is linked, so the two cases look the same to callers.
        /// </summary>
        public bool IsDSGrouping()
        {
            return Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                if (selector != null)
                    return ((GarraTix.UI.IDeviceSelector)selector.Module).IsDSGrouping((GarraTix.UI.IZennoDor)selector.CreateShellProvider(Shell));

                return false;
            }, typeof(IViewer));
        }


        /// <summary>
        /// Returns null, not an empty sequence, when no device selector is linked, so callers must
        /// null-check before enumerating; includeSubGroups is passed through unchanged.
        /// </summary>
        public IEnumerable<Guid> GetGroupedDSDevices(bool includeSubGroups)
        {
            return Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                if (selector != null)
                    return ((GarraTix.UI.IDeviceSelector)selector.Module).GetGroupedDevices((GarraTix.UI.IZennoDor)selector.CreateShellProvider(Shell), includeSubGroups);

                return null;
            }, typeof(IViewer));
        }


        /// <summary>
        /// Null without a geofence selector; the alphabetic flag goes straight to the selector,
        /// which produces the order.
        /// </summary>
        public IEnumerable<Guid> GetSelectedGeoFences(bool alphabetic)
        {
            return Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(IGeoFenceSelector));
                if (selector != null)
                    return ((GarraTix.UI.IGeoFenceSelector)selector.Module).GetSelectedGeoFences((GarraTix.UI.IZennoDor)selector.CreateShellProvider(Shell), alphabetic);

                return null;
            }, typeof(IViewer));
        }


        /// <summary>
        /// Write-side counterpart of GetCurrentDSGroupOrDevice. Without a linked device selector
        /// the request is dropped silently, with no error or return value to show it.
        /// </summary>
        public void SetCurrentDSGroupOrDevice(Guid guid, SourceType sourceType)
        {
            Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                if (selector != null)
                    ((GarraTix.UI.IDeviceSelector)selector.Module).SetCurrentGroupOrDevice((GarraTix.UI.IZennoDor)selector.CreateShellProvider(Shell), guid, sourceType);

            }, typeof(IViewer));
        }


        /// <summary>
        /// Also does nothing, silently, when no device selector is linked.
        /// </summary>
        public void SetDSGroupOfCurrentDevice(Guid deviceGuid)
        {
            Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                if (selector != null)
                    ((GarraTix.UI.IDeviceSelector)selector.Module).SetGroupOfCurrentDevice((GarraTix.UI.IZennoDor)selector.CreateShellProvider(Shell), deviceGuid);

            }, typeof(IViewer));
        }


        /// <summary>
        /// Geofence counterpart of the device setters; silently does nothing without a geofence
        /// selector.
        /// </summary>
        public void SetCurrentGSGroupOrGeoFence(Guid guid)
        {
            Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(IGeoFenceSelector));
                if (selector != null)
                    ((GarraTix.UI.IGeoFenceSelector)selector.Module).SetCurrentGroupOrGeoFence((GarraTix.UI.IZennoDor)selector.CreateShellProvider(Shell), guid);

            }, typeof(IViewer));
        }


        /// <summary>
        /// Returns the module GUID of the linked trips selector, the same value SetCurrentEntry
        /// passes to players; Guid.Empty when there is none.
        /// </summary>
        public Guid GetTripsSelectorGuid()
        {
            return Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (selector == null)
                    return Guid.Empty;

                return selector.GUID;
            }, typeof(IViewer));
        }


        /// <summary>
        /// Walks two links: from this viewer to the device selector, then to the data handler that
        /// selector links to. Among the modules linked to that handler, only those whose Module is
        /// an IDeviceDataBase add their GUID.
        /// </summary>
        public Guid[] GetDataBaseGuidArray()
        {
            return Shell.InCrossWorking(() =>
            {
                var tmpList = new List<Guid>();

                var deviceSelector = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                if (deviceSelector != null)
                {
                    var dataBaseHandler = deviceSelector.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                    if (dataBaseHandler != null)
                    {
                        foreach (var db in dataBaseHandler.GetLinkedModules(typeof(IDeviceDataHandler)))
                        {
                            if (db.Module is IDeviceDataBase)
                                tmpList.Add(db.GUID);
                        }
                    }
                }

                // Returns null rather than an empty array when nothing was found, whether a link
                // in the chain is missing or no database is attached. Example: a handler linked to
                // two database modules and one other module yields a two-element array.
                return tmpList.Any() ? tmpList.ToArray() : null;
            }, typeof(IViewer));
        }


        /// <summary>
        /// Follows the same link chain as GetDataBaseGuidArray, but asks each database for its
        /// photo folder through that database's own shell provider.
        /// </summary>
        public string[] GetPhotoFolders()
        {
            return Shell.InCrossWorking(() =>
            {
                var tmpList = new List<string>();

                var deviceSelector = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                if (deviceSelector != null)
                {
                    var deviceDataHandler = deviceSelector.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                    if (deviceDataHandler != null)
                    {
                        foreach (var db in deviceDataHandler.GetLinkedModules(typeof(IDeviceDataHandler)))
                        {
                            if (db.Module is IDeviceDataBase)
                            {
                                string tmpStr = ((IDeviceDataBase)db.Module).GetPhotoFolder(db.CreateShellProvider(Shell));
                                // Null, empty and whitespace-only folders are skipped; duplicates
                                // are kept, so two databases reporting the same folder give two
                                // entries.
                                if (!string.IsNullOrWhiteSpace(tmpStr))
                                    tmpList.Add(tmpStr);
                            }
                        }
                    }
                }

                // Null instead of an empty array when no folder was collected, matching
                // GetDataBaseGuidArray.
                return tmpList.Any() ? tmpList.ToArray() : null;
            }, typeof(IViewer));
        }


        /// <summary>
        /// Moves the linked modules to one position in order: first the trips selector, then each
        /// other viewer linked to it, and last the players of this viewer and of those viewers,
        /// each player once.
        /// </summary>
        public void SetCurrentEntry(int fileID, DateTime udt, PositionType type)
        {
            Shell.InCrossWorking(() =>
            {
                // A set gathers the players, so a player shared by several viewers receives only
                // one SetCurrentEntry call.
                SortedSet<InstalledModule> viewerPlayers = new SortedSet<InstalledModule>();
                // This viewer's own player is collected first, but it is notified only later and
                // only if a trips selector is linked.
                var ownPlayer = InstalledModule.GetModuleWhichLinkTo(typeof(IViewersPlayer));
                if (ownPlayer != null && !viewerPlayers.Contains(ownPlayer))
                    viewerPlayers.Add((ZennoDor.UI.Classes.InstalledModule)ownPlayer);

                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                // The trips selector receives fileID and udt but not the PositionType, and its two
                // trailing flags are passed as false.
                if (selector != null)
                {
                    ((GarraTix.UI.ITripsSelector)selector.Module).SetCurrentEntry((GarraTix.UI.IZennoDor)selector.CreateShellProvider(Shell), fileID, udt, false, false);

                    foreach (var module in selector.GetLinkedModules(typeof(ITripsSelector)))
                    {
                        // This viewer is excluded, so the loop repositions only the other viewers.
                        if (module == InstalledModule)
                            continue;

                        // Linked modules that do not implement IViewer are passed over.
                        if (!(module.Module is IViewer))
                            continue;

                        ((GarraTix.UI.IViewer)module.Module).SetCurrentEntry((GarraTix.UI.IZennoDor)module.CreateShellProvider(Shell), fileID, udt, type, false, false, null);

                        // The player of each repositioned viewer joins the set, so players are
                        // gathered as a side effect of this loop.
                        var viewerPlayer = module.GetModuleWhichLinkTo(typeof(IViewersPlayer));
                        if (viewerPlayer != null && !viewerPlayers.Contains(viewerPlayer))
                            viewerPlayers.Add((ZennoDor.UI.Classes.InstalledModule)viewerPlayer);
                    }
                    // Players are notified only after every viewer has moved, and they receive udt
                    // and the trips selector's GUID but neither fileID nor the position type.
                    foreach (var viewerPlayer in viewerPlayers)
                        ((GarraTix.UI.IViewersPlayer)viewerPlayer.Module).SetCurrentEntry((GarraTix.UI.IZennoDor)viewerPlayer.CreateShellProvider(Shell), udt, selector.GUID);
                }
            }, typeof(IViewer));
        }


        /// <summary>
        /// Null when no trips selector is linked; otherwise whatever the selector reports for the
        /// current trip.
        /// </summary>
        public TripInfo GetCurrentTripInfo()
        {
            return Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (selector != null)
                {
                    var selectorProvider = (GarraTix.UI.IZennoDor)selector.CreateShellProvider(Shell);
                    return ((GarraTix.UI.ITripsSelector)selector.Module).GetCurrentTripInfo(selectorProvider);
                }
                return null;
            }, typeof(IViewer));
        }


        /// <summary>
        /// Multi-trip form of GetCurrentTripInfo: the dictionary is keyed by Guid as the selector
        /// builds it, or null without a trips selector.
        /// </summary>
        public Dictionary<Guid, TripInfo> GetCurrentMultiTripInfo()
        {
            return Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (selector != null)
                {
                    return ((GarraTix.UI.ITripsSelector)selector.Module).GetCurrentMultiTripInfo((GarraTix.UI.IZennoDor)selector.CreateShellProvider(Shell));
                }
                return null;
            }, typeof(IViewer));
        }


        /// <summary>
        /// PositionType.Left is the start position reported when no trips selector is linked.
        /// </summary>
        public PositionType GetStartPosition()
        {
            return Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (selector != null)
                    return ((GarraTix.UI.ITripsSelector)selector.Module).GetStartPosition((GarraTix.UI.IZennoDor)selector.CreateShellProvider(Shell));

                return PositionType.Left;
            }, typeof(IViewer));
        }


        /// <summary>
        /// Only the name goes to the selector; unlike most forwarded calls, no shell provider is
        /// created here.
        /// </summary>
        public GarraTix.StageDataArrays GetCurrentTripStages(string name)
        {
            return Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (selector != null)
                    return ((GarraTix.UI.ITripsSelector)selector.Module).GetCurrentTripStages(name);
                return null;
            }, typeof(IViewer));
        }


        /// <summary>
        /// DateTime.MinValue means no trips selector is linked, so callers comparing times should
        /// test for it.
        /// </summary>
        public DateTime GetDateTimeByDist(double dist, PositionType type)
        {
            return Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (selector != null)
                    return ((GarraTix.UI.ITripsSelector)selector.Module).GetDateTimeByDist((GarraTix.UI.IZennoDor)selector.CreateShellProvider(Shell), dist, type);

                return DateTime.MinValue;
            }, typeof(IViewer));
        }


        /// <summary>
        /// Reverse of GetDateTimeByDist. Without a trips selector it returns 0, which looks the
        /// same as a real zero distance.
        /// </summary>
        public double GetDistByDateTime(DateTime dt, PositionType type)
        {
            return Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (selector != null)
                    return ((GarraTix.UI.ITripsSelector)selector.Module).GetDistByDateTime((GarraTix.UI.IZennoDor)selector.CreateShellProvider(Shell), dt, type);

                return 0;
            }, typeof(IViewer));
        }


        // a parameter's graph over the current trip as the charts viewer asks it (through the core interface): the trips selector's
        public override GarraTix.GraphArrays GetCurrentTripGraph(string ordinateName, AbscissType abscissType)
        {
            return Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (selector != null)
                    return ((GarraTix.UI.ITripsSelector)selector.Module).GetCurrentTripGraph((GarraTix.UI.IZennoDor)selector.CreateShellProvider(Shell), ordinateName, abscissType);
                return null;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Names the abscissa by string instead of AbscissType; like the other overload it returns
        /// null without a trips selector.
        /// </summary>
        public GarraTix.GraphArrays GetCurrentTripGraph(string ordinateName, string abscissName)
        {
            return Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (selector != null)
                    return ((GarraTix.UI.ITripsSelector)selector.Module).GetCurrentTripGraph((GarraTix.UI.IZennoDor)selector.CreateShellProvider(Shell), ordinateName, abscissName);
                return null;
            }, typeof(IViewer));
        }


        /// <summary>
        /// The AGA object and allAsInstant flag are passed to the trips selector untouched; null
        /// when no trips selector is linked.
        /// </summary>
        public SortedDictionary<string, object> GetParams(bool allAsInstant, IDisposable aga2Obj)
        {
            return Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (selector != null)
                    return ((GarraTix.UI.ITripsSelector)selector.Module).GetParams((GarraTix.UI.IZennoDor)selector.CreateShellProvider(Shell), allAsInstant, aga2Obj);

                return null;
            }, typeof(IViewer));
        }


        /// <summary>
        /// Same as the overload above, but for the given dateTime instead of the selector's own
        /// current moment.
        /// </summary>
        public SortedDictionary<string, object> GetParams(DateTime dateTime, bool allAsInstant, IDisposable aga2Obj)
        {
            return Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (selector != null)
                    return ((GarraTix.UI.ITripsSelector)selector.Module).GetParams((GarraTix.UI.IZennoDor)selector.CreateShellProvider(Shell), dateTime, allAsInstant, aga2Obj);

                return null;
            }, typeof(IViewer));
        }


        /// <summary>
        /// Range overload: values and switch statuses come back together as one Tuple, which is
        /// null as a whole, not a pair of nulls, when no trips selector is linked.
        /// </summary>
        public Tuple<SortedDictionary<string, object>, SortedDictionary<string, DevSwitchPrmStatusInfo>> GetParams(DateTime startDateTime, DateTime endDateTime, bool findUsingValues, IDisposable aga2Obj)
        {
            return Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (selector != null)
                    return ((GarraTix.UI.ITripsSelector)selector.Module).GetParams((GarraTix.UI.IZennoDor)selector.CreateShellProvider(Shell), startDateTime, endDateTime, findUsingValues, aga2Obj);

                return null;
            }, typeof(IViewer));
        }


        /// <summary>
        /// False without a trips selector, so a missing selector reads as not busy.
        /// </summary>
        public bool TripsSelectorIsBusy()
        {
            return Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (selector != null)
                    return ((GarraTix.UI.ITripsSelector)selector.Module).TripsSelectorIsBusy((GarraTix.UI.IZennoDor)selector.CreateShellProvider(Shell));

                return false;
            }, typeof(IViewer));
        }


        /// <summary>
        /// The points are handed to the selector as given; this method neither reads nor checks
        /// them.
        /// </summary>
        public SortedDictionary<string, object> GetMultitripParams(DateTime dateTime, TrackPoint[] points, bool allAsInstant)
        {
            return Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (selector != null)
                    return ((GarraTix.UI.ITripsSelector)selector.Module).GetMultitripParams((GarraTix.UI.IZennoDor)selector.CreateShellProvider(Shell), dateTime, points, allAsInstant);

                return null;
            }, typeof(IViewer));
        }


        /// <summary>
        /// Statuses at the selector's current point; null without a trips selector.
        /// </summary>
        public SortedDictionary<string, DevSwitchPrmStatusInfo> GetStatuses(bool allAsInstant, IDisposable aga2Obj)
        {
            return Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (selector != null)
                    return ((GarraTix.UI.ITripsSelector)selector.Module).GetStatuses((GarraTix.UI.IZennoDor)selector.CreateShellProvider(Shell), allAsInstant, aga2Obj);
                return null;
            }, typeof(IViewer));
        }


        /// <summary>
        /// Statuses at the given dateTime, with the same null fallback.
        /// </summary>
        public SortedDictionary<string, DevSwitchPrmStatusInfo> GetStatuses(DateTime dateTime, bool allAsInstant, IDisposable aga2Obj)
        {
            return Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (selector != null)
                    return ((GarraTix.UI.ITripsSelector)selector.Module).GetStatuses((GarraTix.UI.IZennoDor)selector.CreateShellProvider(Shell), dateTime, allAsInstant, aga2Obj);
                return null;
            }, typeof(IViewer));
        }


        /// <summary>
        /// SourceInfo of the selector's current position; null without a trips selector.
        /// </summary>
        public SourceInfo GetSourceInfo()
        {
            return Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (selector != null)
                    return ((GarraTix.UI.ITripsSelector)selector.Module).GetSourceInfo((GarraTix.UI.IZennoDor)selector.CreateShellProvider(Shell));
                return null;
            }, typeof(IViewer));
        }


        /// <summary>
        /// SourceInfo for the given dateTime; null without a trips selector.
        /// </summary>
        public SourceInfo GetSourceInfo(DateTime dateTime)
        {
            return Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (selector != null)
                    return ((GarraTix.UI.ITripsSelector)selector.Module).GetSourceInfo((GarraTix.UI.IZennoDor)selector.CreateShellProvider(Shell), dateTime);

                return null;
            }, typeof(IViewer));
        }


        /// <summary>
        /// Unlike its neighbours, the fallback here is a Tuple of two empty arrays, so callers can
        /// read Item1 and Item2 without null checks.
        /// </summary>
        public Tuple<SourceInfo[], SourceInfo[]> GetSourceInfoArray()
        {
            return Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (selector != null)
                    return ((GarraTix.UI.ITripsSelector)selector.Module).GetSourceInfoArray((GarraTix.UI.IZennoDor)selector.CreateShellProvider(Shell));

                return new Tuple<SourceInfo[], SourceInfo[]>(new SourceInfo[0], new SourceInfo[0]);
            }, typeof(IViewer));
        }


        /// <summary>
        /// Like GetCurrentTripStages, GetCharts is called on the selector without a shell provider.
        /// </summary>
        public DevPrmsGroupChartInfo[] GetCharts()
        {
            return Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (selector != null)
                    return ((GarraTix.UI.ITripsSelector)selector.Module).GetCharts();

                return null;
            }, typeof(IViewer));
        }


        /// <summary>
        /// Online information for the children of guid, taken from the device selector; null when
        /// none is linked.
        /// </summary>
        public Dictionary<Guid, GarraTix.OnlineInfo[]> GetChildrenOnlineInfoArrays(Guid guid)
        {
            return Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                if (selector != null)
                    return ((GarraTix.UI.IDeviceSelector)selector.Module).GetChildrenOnlineInfoArrays((GarraTix.UI.IZennoDor)selector.CreateShellProvider(Shell), guid);

                return null;
            }, typeof(IViewer));
        }


        /// <summary>
        /// Reads route settings from the trips selector; null when none is linked.
        /// </summary>
        public DevPrmsRouteInfo[] GetDevPrmsRouteInfoArray()
        {
            return Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (selector != null)
                    return ((GarraTix.UI.ITripsSelector)selector.Module).GetDevPrmsRouteInfoArray((GarraTix.UI.IZennoDor)selector.CreateShellProvider(Shell));

                return null;
            }, typeof(IViewer));
        }


        /// <summary>
        /// This overload, without a guid, goes to the trips selector; the guid overload below goes
        /// to the device selector. Both do nothing when their selector is missing.
        /// </summary>
        public void SetDevPrmsRoutes(DevPrmsRouteInfo[] routesSettings)
        {
            Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (selector != null)
                    ((GarraTix.UI.ITripsSelector)selector.Module).SetDevPrmsRoutes((GarraTix.UI.IZennoDor)selector.CreateShellProvider(Shell), routesSettings);

            }, typeof(IViewer));
        }


        /// <summary>
        /// Device-selector version that applies the route settings to the group or device given by
        /// guid.
        /// </summary>
        public void SetDevPrmsRoutes(Guid guid, DevPrmsRouteInfo[] routesSettings)
        {
            Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                if (selector != null)
                    ((GarraTix.UI.IDeviceSelector)selector.Module).SetDevPrmsRoutes((GarraTix.UI.IZennoDor)selector.CreateShellProvider(Shell), guid, routesSettings);

            }, typeof(IViewer));
        }


        /// <summary>
        /// Deletion is split the same way: the trips selector for this overload, the device
        /// selector for the guid overload below.
        /// </summary>
        public void DeleteDevPrmsRoutes(Guid[] routesGuids)
        {
            Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (selector != null)
                    ((GarraTix.UI.ITripsSelector)selector.Module).DeleteDevPrmsRoutes((GarraTix.UI.IZennoDor)selector.CreateShellProvider(Shell), routesGuids);
            }, typeof(IViewer));
        }


        /// <summary>
        /// Deletes the routes of the group or device given by guid through the device selector;
        /// nothing happens without one.
        /// </summary>
        public void DeleteDevPrmsRoutes(Guid guid, Guid[] routesGuids)
        {
            Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                if (selector != null)
                    ((GarraTix.UI.IDeviceSelector)selector.Module).DeleteDevPrmsRoutes((GarraTix.UI.IZennoDor)selector.CreateShellProvider(Shell), guid, routesGuids);

            }, typeof(IViewer));
        }


        /// <summary>
        /// The group array and columnsWidth reach the device selector unchanged; null without one.
        /// </summary>
        public AGBandInfo[] GetDevPrmBands(DevPrmsGroupInfo[] devPrmsGroupInfoArray, float columnsWidth)
        {
            return Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                if (selector != null)
                    return ((GarraTix.UI.IDeviceSelector)selector.Module).GetDevPrmBands((GarraTix.UI.IZennoDor)selector.CreateShellProvider(Shell), devPrmsGroupInfoArray, columnsWidth);

                return null;
            }, typeof(IViewer));
        }


        /// <summary>
        /// GetZeroUDT, GetCurrentUDT and GetCurrentFileID share one pattern with sentinel
        /// fallbacks: DateTime.MinValue for the two times and -1 for the file id.
        /// </summary>
        public System.DateTime GetZeroUDT()
        {
            return this.Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (selector != null)
                    return ((GarraTix.UI.ITripsSelector)selector.Module).GetZeroUDT((GarraTix.UI.IZennoDor)selector.CreateShellProvider(Shell));

                return DateTime.MinValue;
            }, typeof(IViewer));
        }

        public System.DateTime GetCurrentUDT()
        {
            return this.Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (selector != null)
                    return ((GarraTix.UI.ITripsSelector)selector.Module).GetCurrentUDT((GarraTix.UI.IZennoDor)selector.CreateShellProvider(Shell));

                return DateTime.MinValue;
            }, typeof(IViewer));
        }


        public int GetCurrentFileID()
        {
            return this.Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (selector != null)
                    return ((GarraTix.UI.ITripsSelector)selector.Module).GetCurrentFileID((GarraTix.UI.IZennoDor)selector.CreateShellProvider(Shell));

                return -1;
            }, typeof(IViewer));
        }

        /// <summary>
        /// ReportTimeSpan.Empty is returned when no trips selector is linked.
        /// </summary>
        public ReportTimeSpan GetSelectedUDT()
        {
            return this.Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (selector != null)
                    return ((GarraTix.UI.ITripsSelector)selector.Module).GetSelectedUDT((GarraTix.UI.IZennoDor)selector.CreateShellProvider(Shell));

                return ReportTimeSpan.Empty;
            }, typeof(IViewer));
        }


        /// <summary>
        /// Picks the selector by element type: Group goes to the device selector together with
        /// onlineInfo, GeoFenceGroup to the geofence selector without it, and any other element
        /// type gives null.
        /// </summary>
        public GarraTix.ViewProperties GetGroupOrElementProps(GarraTix.ElementType element, Guid guid, OnlineInfo onlineInfo)
        {
            return this.Shell.InCrossWorking(() =>
            {
                if (element == GarraTix.ElementType.Group)
                {
                    // Null if no device selector is linked; onlineInfo is used only in this
                    // branch.
                    InstalledModule deviceSelector = (ZennoDor.UI.Classes.InstalledModule)this.InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                    return deviceSelector == null ? null : ((IDeviceSelector)deviceSelector.Module).GetGroupOrDeviceProps(deviceSelector.CreateShellProvider(this.Shell), guid, onlineInfo);
                }
                if (element != GarraTix.ElementType.GeoFenceGroup)
                    return null;
                InstalledModule geoFenceSelector = (ZennoDor.UI.Classes.InstalledModule)this.InstalledModule.GetModuleWhichLinkTo(typeof(IGeoFenceSelector));
                return geoFenceSelector == null ? null : ((GarraTix.UI.IGeoFenceSelector)geoFenceSelector.Module).GetGroupOrGeoFenceProps((GarraTix.UI.IZennoDor)geoFenceSelector.CreateShellProvider(this.Shell), guid);
            }, typeof(IViewer));
        }


        /// <summary>
        /// Reaches the data handler by another route than GetDataBaseGuidArray: from the trips
        /// selector to the first device selector linked to it, then to that selector's data
        /// handler. A missing step at any point ends the call silently.
        /// </summary>
        public void AddClassicDataEntries2(object table, DevPrmsType type, DataArrays arrays, StageArrays stArr)
        {
            Shell.InCrossWorking(() =>
            {
                var tripsSelector = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (tripsSelector == null)
                    return;

                // FirstOrDefault takes only the first device selector when several are linked to
                // the trips selector.
                var deviceSelector = tripsSelector.GetLinkedModules(typeof(ITripsSelector)).FirstOrDefault(e => e.Module is IDeviceSelector);
                if (deviceSelector == null)
                    return;

                var dataHandler = deviceSelector.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                if (dataHandler != null)
                    ((IDeviceDataHandler)dataHandler.Module).AddClassicDataEntries2(dataHandler.CreateShellProvider(Shell), table, type, arrays, stArr, -1);
            }, typeof(IViewer));
        }


        /// <summary>
        /// Forwards to the device selector; nothing happens without one.
        /// </summary>
        public void NewMessage()
        {
            Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                if (selector != null)
                    ((GarraTix.UI.IDeviceSelector)selector.Module).NewMessage((GarraTix.UI.IZennoDor)selector.CreateShellProvider(Shell));
            }, typeof(IViewer));
        }


        /// <summary>
        /// Database calls do not follow links. They search every installed module in the shell
        /// settings for an IDeviceDataBase whose GUID equals dataBaseGuid. An unknown GUID gives
        /// false, and the &amp;&amp; means the database is never called in that case.
        /// </summary>
        public bool EraseItem(Guid dataBaseGuid, Guid guid, Dictionary<string, int[]> fileEntries)
        {
            return Shell.InCrossWorking(() =>
            {
                var dataBase = Shell.settings.installedModules.FirstOrDefault(e => e.Module is IDeviceDataBase && e.GUID == dataBaseGuid);
                return dataBase != null && ((GarraTix.UI.IDeviceDataBase)dataBase.Module).EraseItem((GarraTix.UI.IZennoDor)dataBase.CreateShellProvider(Shell), guid, fileEntries);
            }, typeof(IViewer));
        }


        /// <summary>
        /// Same lookup by database GUID as EraseItem; false for an unknown database.
        /// </summary>
        public bool SplitFile(Guid dataBaseGuid, Guid guid, string fileName, int pos, string newFileName1, string newFileName2)
        {
            return Shell.InCrossWorking(() =>
            {
                var dataBase = Shell.settings.installedModules.FirstOrDefault(e => e.Module is IDeviceDataBase && e.GUID == dataBaseGuid);
                return dataBase != null && ((GarraTix.UI.IDeviceDataBase)dataBase.Module).SplitFile((GarraTix.UI.IZennoDor)dataBase.CreateShellProvider(Shell), guid, fileName, pos, newFileName1, newFileName2);
            }, typeof(IViewer));
        }


        /// <summary>
        /// Same lookup again; false both when the database is unknown and when it reports that the
        /// file is absent.
        /// </summary>
        public bool FileExists(Guid dataBaseGuid, Guid guid, string fileName)
        {
            return Shell.InCrossWorking(() =>
            {
                var dataBase = Shell.settings.installedModules.FirstOrDefault(e => e.Module is IDeviceDataBase && e.GUID == dataBaseGuid);
                return dataBase != null && ((GarraTix.UI.IDeviceDataBase)dataBase.Module).FileExists((GarraTix.UI.IZennoDor)dataBase.CreateShellProvider(Shell), guid, fileName);
            }, typeof(IViewer));
        }


        /// <summary>
        /// Presence check only: true when a device selector is linked to this viewer.
        /// </summary>
        public bool IsDSPresent()
        {
            return Shell.InCrossWorking(() =>
            {
                return InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector)) != null;
            }, typeof(IViewer));
        }


        /// <summary>
        /// True when a geofence selector is linked to this viewer.
        /// </summary>
        public bool IsGSPresent()
        {
            return Shell.InCrossWorking(() =>
            {
                return InstalledModule.GetModuleWhichLinkTo(typeof(IGeoFenceSelector)) != null;
            }, typeof(IViewer));
        }


        /// <summary>
        /// Takes two steps: the time-span selector is the one linked from the trips selector, not
        /// from this viewer. If either link is missing, ReportTimeSpan.Empty is returned.
        /// </summary>
        public GarraTix.ReportTimeSpan GetTimeSpan()
        {
            return Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (selector != null)
                {
                    var timeSpanSelector = selector.GetModuleWhichLinkTo(typeof(ITimeSpanSelector));
                    if (timeSpanSelector != null)
                        return ((GarraTix.UI.ITimeSpanSelector)timeSpanSelector.Module).GetTimeSpan((GarraTix.UI.IZennoDor)timeSpanSelector.CreateShellProvider(Shell));
                }

                return ReportTimeSpan.Empty;
            }, typeof(IViewer));
        }

        #region GarraTix.UI.ModuleProviders.IViewerProvider Members

        /// <summary>
        /// The view properties of a group's children: devices through the device selector (with their online
        /// information), geofences through the geofence selector; other element types have none.
        /// </summary>
        public Dictionary<Guid, ViewProperties> GetGroupChildrenProps(ElementType element, Guid guid, Dictionary<Guid, OnlineInfo> onlineInfoDict = null)
        {
            return Shell.InCrossWorking(() =>
            {
                switch (element)
                {
                    case ElementType.Device:
                        var ds = InstalledModule.GetModuleWhichLinkTo(typeof(GarraTix.IDeviceSelector));
                        // The pattern match needs the concrete DeviceSelectorModule, so a device
                        // selector of another type falls through to null just like a missing one;
                        // ds?.Module covers a null lookup.
                        if (ds?.Module is GarraTix.Modules.DeviceSelectorModule selector)
                            return selector.GetGroupChildrenProps(ds.CreateShellProvider(Shell), guid, onlineInfoDict);
                        break;
                    case ElementType.GeoFence:
                        var gs = InstalledModule.GetModuleWhichLinkTo(typeof(GarraTix.IGeoFenceSelector));
                        // The geofence call takes no online information, so onlineInfoDict is
                        // ignored on this branch.
                        if (gs?.Module is GarraTix.UI.IGeoFenceSelector geoFences)
                            return geoFences.GetGroupChildrenProps((GarraTix.UI.IZennoDor)gs.CreateShellProvider(Shell), guid);
                        break;
                }
                return null;
            }, typeof(IViewer));
        }

        /// <summary>
        /// new hides the inherited GetOnlineInfo of the same signature and forwards every argument
        /// unchanged, so the result equals the base method's. Calls made through a base-class
        /// reference bind to the base method directly.
        /// </summary>
        public new Dictionary<Guid, GarraTix.OnlineInfo> GetOnlineInfo(Guid guid, GarraTix.SourceType sourceType, Dictionary<Guid, GarraTix.OnlineInfo> offlineInfoDictionary, Dictionary<Guid, GarraTix.DataArrays> dataArraysDictionary, bool useSensors, int minHistorySeconds, GarraTix.ImagesSize markerIconSize, GarraTix.ImagesSize cameraIconSize, TimeZoneInfo alternateTimeZoneInfo, CancellationToken cancellationToken, GarraTix.ReportProgress reportProgress, bool preloadCasheFiles)
        {
            return base.GetOnlineInfo(guid, sourceType, offlineInfoDictionary, dataArraysDictionary, useSensors, minHistorySeconds, markerIconSize, cameraIconSize, alternateTimeZoneInfo, cancellationToken, reportProgress, preloadCasheFiles);
        }

        #endregion
    }
}
