/*
 * Serves a viewer module's requests by finding the modules it is linked to and forwarding each
 * call, with a shell provider created for the target module. Those modules include device, trips,
 * geofence, driver and implement selectors, data handlers, databases and players. Most public
 * methods run their lookup inside Shell.InCrossWorking, and the ones with a result return a
 * neutral value (null, Guid.Empty, false, 0, -1, DateTime.MinValue or ReportTimeSpan.Empty) when
 * the needed link is absent, so callers must check for it. Some methods go one hop to a selector,
 * while others walk device selector, then data handler, then database. SetZeroEntry and
 * SetCurrentEntry fan a position out to the trips selector, to other viewers and to every distinct
 * player. Local logic is limited to scaling area images and choosing an entries limit in
 * GetSourceInfoArray.
 */
using GarraTix;
using GarraTix.UI.ModuleProviders;
using ZennoDor;
using ZennoDor.Classes.ModuleProviders;
using ZennoDor.Extenders;
using ZennoDor.UI.Modules.DeviceDataHandler;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using StageDataArrays = GarraTix.UI.StageDataArrays;

namespace ZennoDor.UI.Classes.ModuleProviders
{
    /// <summary>
    /// Adds no fields of its own: every method reads Shell and InstalledModule from the base
    /// ViewerProvider, whose name it shares in another namespace, and it adds the IViewerProvider
    /// surface on top of that base.
    /// </summary>
    public class ViewerProvider : ZennoDor.Classes.ModuleProviders.ViewerProvider, IViewerProvider
    {
        #region Construction & Destruction
        /// <summary>
        /// Internal, so only code in this assembly creates it; both arguments go straight to the
        /// base constructor, which supplies the Shell and InstalledModule used by every method
        /// below.
        /// </summary>
        internal ViewerProvider(ShellProvider shell, InstalledModule handlerModule)
            : base(shell, handlerModule)
        {
        }
        #endregion Construction & Destruction
    
        #region Methods

        /// <summary>
        /// Acts only when the module is the concrete DeviceDataHandler class; any other
        /// IAutoGRAPHModule, including a null one, returns without doing anything. The type check
        /// guards the call, so hModule is never null when InitNewCacheImages runs.
        /// </summary>
        protected override void InitNewCasheImages(IAutoGRAPHModule module)
        {
            var hModule = module as DeviceDataHandler;
            if (!(module is DeviceDataHandler)) return;
            hModule.InitNewCacheImages();
        }

        /// <summary>
        /// Ignores the module argument and tests this provider's own InstalledModule.Module against
        /// GarraTix.UI.IOLEServer, so the answer is the same for every module passed in.
        /// </summary>
        protected override bool IsOleServer(IAutoGRAPHModule module)
        {
            return InstalledModule.Module is GarraTix.UI.IOLEServer;
        }

        /// <summary>
        /// Only the shell provider and guid reach the handler; handlerModule, aga2Obj,
        /// alternateTimeZoneInfo and preloadCasheFiles are accepted to match the base signature but
        /// are not forwarded.
        /// </summary>
        protected override OnlineInfo[] GetOnlineInfoArray(IDeviceDataHandler hModule, InstalledModule handlerModule, IZennoDor handlerShellProvider, Guid guid, IDisposable aga2Obj, TimeZoneInfo alternateTimeZoneInfo, bool preloadCasheFiles)
        {
            return hModule.GetOnlineInfoArray(handlerShellProvider, guid);
        }

        /// <summary>
        /// Takes two hops: first the device selector linked to this viewer, then the data handler
        /// linked to that selector. It returns null if either hop finds nothing, and otherwise
        /// returns what the handler reports for guid.
        /// </summary>
        public SourceInfo[] GetSourcesInfo(Guid guid)
        {
            // The lookup runs as a lambda inside Shell.InCrossWorking with typeof(IViewer), the
            // same pattern almost every forwarding method below follows; the lambda's return value
            // becomes the method's result.
            return Shell.InCrossWorking(() =>
            {
                var dLinkModule_g = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                if (dLinkModule_g != null)
                {

                    var hLinkModule = dLinkModule_g.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                    if (hLinkModule != null)
                    {
                        // The shell provider is created for the handler module, not for this
                        // viewer, so the handler sees its own module context.
                        return ((IDeviceDataHandler) hLinkModule.Module).GetSourcesInfo(
                            hLinkModule.CreateShellProvider(Shell), guid);
                    }
                }
                return null;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Asks the linked trips selector, not the device selector, for its current group or
        /// device, and gives Guid.Empty when no trips selector is linked.
        /// </summary>
        public Guid GetCurrentTSGroupOrDevice()
        {
            return Shell.InCrossWorking(() =>
            {
                var dLinkModule_g =
                    InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (dLinkModule_g != null)
                {
                    return ((GarraTix.UI.ITripsSelector)dLinkModule_g.Module).GetCurrentGroupOrDevice(
                        dLinkModule_g.CreateShellProvider(Shell));
                }
                return Guid.Empty;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Returns a new bitmap scaled to fit an 800 by 600 box with the aspect ratio kept, or null
        /// when the file does not exist. Small images are enlarged as well: 400 by 300 becomes 800
        /// by 600. The caller owns the returned image; the source bitmap is disposed when the using
        /// block ends.
        /// </summary>
        public override Image GetAreaImage(string fileName)
        {
            if (!System.IO.File.Exists(fileName))
                return null;

            using (var bitmap = new Bitmap(fileName))
            {
                const int Height = 600;
                const int Width = 800;

                int width, height;

                // Compares the aspect ratios by cross-multiplying instead of dividing. For 1000 by
                // 1000: 1000*600 = 600000 < 800*1000 = 800000, so the height limits and the result
                // is 600 by 600. For 1600 by 900: 960000 is not below 720000, so the else branch
                // gives 800 by 450. An exact 4:3 ratio also takes the else branch.
                if (bitmap.Width * Height < Width * bitmap.Height)
                {
                    // Casting the divisor to double keeps the fraction before rounding; for 1000
                    // by 1500, 600*1000/1500.0 = 400 exactly, and a half such as 400.5 rounds up
                    // to 401.
                    width = (int)Math.Round(Height * bitmap.Width / (double)bitmap.Height, MidpointRounding.AwayFromZero);
                    height = Height;
                }
                else
                {
                    width = Width;
                    // Mirrors the branch above with width fixed at 800: for 1600 by 900,
                    // 800*900/1600.0 = 450.
                    height = (int)Math.Round(Width * bitmap.Height / (double)bitmap.Width, MidpointRounding.AwayFromZero);
                }
                // The resized copy is made while the source bitmap is still open, because the
                // using block disposes the source as soon as this return leaves it.
                return new Bitmap(bitmap, width, height);
            }
        }

        /// <summary>
        /// Same as GetCurrentTSGroupOrDevice but asks the device selector, returning Guid.Empty
        /// when none is linked.
        /// </summary>
        public Guid GetCurrentDSGroupOrDevice()
        {
            return Shell.InCrossWorking(() =>
            {
                var dLinkModule_g =
                    InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                if (dLinkModule_g != null)
                {
                    return ((GarraTix.UI.IDeviceSelector)dLinkModule_g.Module).GetCurrentGroupOrDevice(
                        dLinkModule_g.CreateShellProvider(Shell));
                }
                return Guid.Empty;
            }, typeof(IViewer));
        }
    
        /// <summary>
        /// A lambda cannot assign an out parameter, so the guid is written to the captured local
        /// guid_g and sourceInfo comes back as the lambda's result. With no device selector linked,
        /// sourceInfo is null and Guid.Empty is returned.
        /// </summary>
        public Guid GetCurrentDSGroupOrDevice(out SourceInfo sourceInfo)
        {
            Guid guid_g = Guid.Empty;
            sourceInfo = Shell.InCrossWorking(() =>
            {
                SourceInfo sourceInfo_g = null;
                var dLinkModule_g =
                    InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                if (dLinkModule_g != null)
                {
                    guid_g = ((GarraTix.UI.IDeviceSelector)dLinkModule_g.Module).GetCurrentGroupOrDevice(
                        dLinkModule_g.CreateShellProvider(Shell), out sourceInfo_g);
                }
                return sourceInfo_g;
            }, typeof(IViewer));
            // Read only after InCrossWorking returns, which is when the lambda has had its chance
            // to set guid_g.
            return guid_g;
        }
    
        /// <summary>
        /// Asks the geofence selector for its current group or geofence, and returns Guid.Empty
        /// when none is linked.
        /// </summary>
        public Guid GetCurrentGSGroupOrGeoFence()
        {
            return Shell.InCrossWorking(() =>
            {
                var dLinkModule_g =
                    InstalledModule.GetModuleWhichLinkTo(typeof(IGeoFenceSelector));
                if (dLinkModule_g != null)
                {
                    return ((GarraTix.UI.IGeoFenceSelector)dLinkModule_g.Module).GetCurrentGroupOrGeoFence(
                        dLinkModule_g.CreateShellProvider(Shell));
                }
                return Guid.Empty;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Asks the driver selector; this lookup passes typeof(IPropertyCard) to InCrossWorking
        /// instead of typeof(IViewer).
        /// </summary>
        public Guid GetCurrentDrSGroupOrDriver()
        {
            return Shell.InCrossWorking(() =>
            {
                var dLinkModule_g =
                    InstalledModule.GetModuleWhichLinkTo(typeof(IDriverSelector));
                if (dLinkModule_g != null)
                {
                    return ((GarraTix.UI.IDriverSelector)dLinkModule_g.Module).GetCurrentGroupOrDriver(
                        dLinkModule_g.CreateShellProvider(Shell));
                }
                return Guid.Empty;
            }, typeof(IPropertyCard));
        }


        /// <summary>
        /// Asks the implement selector and, like the driver lookup, passes typeof(IPropertyCard) to
        /// InCrossWorking; gives Guid.Empty when none is linked.
        /// </summary>
        public Guid GetCurrentISGroupOrImplement()
        {
            return Shell.InCrossWorking(() =>
            {
                var dLinkModule_g =
                    InstalledModule.GetModuleWhichLinkTo(typeof(IImplementSelector));
                if (dLinkModule_g != null)
                {
                    return ((GarraTix.UI.IImplementSelector)dLinkModule_g.Module).GetCurrentGroupOrImplement(
                        dLinkModule_g.CreateShellProvider(Shell));
                }
                return Guid.Empty;
            }, typeof(IPropertyCard));
        }


        /// <summary>
        /// Returns false both when the device selector reports no grouping and when no device
        /// selector is linked, so the two cases cannot be told apart here.
        /// </summary>
        public bool IsDSGrouping()
        {
            return Shell.InCrossWorking(() =>
            {
                var dLinkModule_g =
                    InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                if (dLinkModule_g != null)
                {
                    return ((GarraTix.UI.IDeviceSelector) dLinkModule_g.Module).IsDSGrouping(
                        dLinkModule_g.CreateShellProvider(Shell));
                }
                return false;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Returns null rather than an empty sequence when no device selector is linked;
        /// includeSubGroups is passed through unchanged.
        /// </summary>
        public IEnumerable<Guid> GetGroupedDSDevices(bool includeSubGroups)     
        {
             return Shell.InCrossWorking(() =>
            {
                var dLinkModule_g = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                if (dLinkModule_g != null)
                {
                    return ((GarraTix.UI.IDeviceSelector)dLinkModule_g.Module).GetGroupedDevices(
                        dLinkModule_g.CreateShellProvider(Shell),includeSubGroups);
                }
                return null;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Returns null when no geofence selector is linked; alphabetic is passed to the selector,
        /// which decides the order.
        /// </summary>
        public IEnumerable<Guid> GetSelectedGeoFences(bool alphabetic)
        {
             return Shell.InCrossWorking(() =>
            {
                var dLinkModule_g = InstalledModule.GetModuleWhichLinkTo(typeof(IGeoFenceSelector));
                if (dLinkModule_g != null)
                {
                    return ((GarraTix.UI.IGeoFenceSelector)dLinkModule_g.Module).GetSelectedGeoFences(
                        dLinkModule_g.CreateShellProvider(Shell), alphabetic);
                }
                return null;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Does nothing when no device selector is linked, and the caller gets no sign that the
        /// selection was not applied.
        /// </summary>
        public void SetCurrentDSGroupOrDevice(Guid guid, SourceType sourceType)
        {
            Shell.InCrossWorking(() =>
            {
                var dLinkModule_g = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                if (dLinkModule_g != null)
                {
                    ((GarraTix.UI.IDeviceSelector)dLinkModule_g.Module).SetCurrentGroupOrDevice(
                        dLinkModule_g.CreateShellProvider(Shell), guid, sourceType);
                }
                
            }, typeof(IViewer));
        }
        
        /// <summary>
        /// Forwards deviceGuid to the device selector's SetGroupOfCurrentDevice and does nothing
        /// when no selector is linked.
        /// </summary>
        public void SetDSGroupOfCurrentDevice(Guid deviceGuid)
        {
            Shell.InCrossWorking(() =>
            {
                var dLinkModule_g = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                if (dLinkModule_g != null)
                {
                    ((GarraTix.UI.IDeviceSelector)dLinkModule_g.Module).SetGroupOfCurrentDevice(
                        dLinkModule_g.CreateShellProvider(Shell),deviceGuid);
                }
            }, typeof(IViewer));
        }

        /// <summary>
        /// Returns the installed trips selector module's own GUID rather than asking the selector
        /// for anything, or Guid.Empty when none is linked.
        /// </summary>
        public Guid GetTripsSelectorGuid()
        {
            return Shell.InCrossWorking(() =>
            {
                var dLinkModule_g =
                    InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (dLinkModule_g != null)
                {
                    return dLinkModule_g.GUID;
                }
                return Guid.Empty;
            }, typeof(IViewer));
        }
        
        /// <summary>
        /// Walks from the device selector to its data handler, then to the modules linked to that
        /// handler, and collects the GUIDs of those whose Module implements IDeviceDataBase.
        /// </summary>
        public Guid[] GetDataBaseGuidArray()
        {
            return Shell.InCrossWorking(() =>
            {
                var arr = new List<Guid>();
                var dLinkModule_g = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                if (dLinkModule_g != null)
                {
                    var hLinkModule = dLinkModule_g.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                    if (hLinkModule != null)
                    {
                        // Only modules whose Module is an IDeviceDataBase are kept; every other
                        // linked module is skipped by the check inside the loop.
                        var dataBaseModuleArr = hLinkModule.GetLinkedModules(typeof(IDeviceDataHandler));
                        foreach (var module in dataBaseModuleArr)
                        {
                            if (!(module.Module is IDeviceDataBase)) continue;

                            arr.Add(module.GUID);
                        }
                    }
                }
                // An empty result becomes null, not a zero-length array, both when links are
                // missing and when no database is found.
                if (!arr.Any())
                    return null;
                return arr.ToArray();
            }, typeof(IViewer));
        }

        /// <summary>
        /// Uses the same walk as GetDataBaseGuidArray and asks each database for its photo folder
        /// through a shell provider made for that database module.
        /// </summary>
        public string[] GetPhotoFolders()
        {
            return Shell.InCrossWorking(() =>
            {
                var arr = new List<string>();
                var dLinkModule_g = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                if (dLinkModule_g != null)
                {
                    var hLinkModule = dLinkModule_g.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                    if (hLinkModule != null)
                    {
                        var dataBaseModuleArr = hLinkModule.GetLinkedModules(typeof(IDeviceDataHandler));
                        foreach (var module in dataBaseModuleArr)
                        {
                            if (!(module.Module is IDeviceDataBase)) continue;

                            string photoFolder =
                                ((IDeviceDataBase)module.Module).GetPhotoFolder(module.CreateShellProvider(Shell));

                            // Null, empty and whitespace-only folders are dropped; identical paths
                            // from two databases are both kept, because nothing removes
                            // duplicates.
                            if (!string.IsNullOrWhiteSpace(photoFolder))
                            {
                                arr.Add(photoFolder);
                            }
                        }
                    }
                }
                // As in GetDataBaseGuidArray, an empty list yields null.
                if (!arr.Any())
                    return null;
                return arr.ToArray();
            }, typeof(IViewer));
        }

        /// <summary>
        /// Broadcasts a zero entry in four steps. First this viewer's own player is collected. Then
        /// the trips selector is told. Then every other viewer linked to the trips selector that
        /// has a player is told, and its player is collected. Finally each distinct collected
        /// player is told once. With no trips selector nothing is sent, not even to this viewer's
        /// own player.
        /// </summary>
        public void SetZeroEntry(int fileID, DateTime udt, PositionType type)
        {
            Shell.InCrossWorking(() =>
            {
                // SortedSet orders and de-duplicates players with the default comparer for
                // InstalledModule, so two viewers sharing a player notify it once, in the set's
                // order.
                var handlerModuleCollection = new SortedSet<InstalledModule>();
                var vpLinkModule = InstalledModule.GetModuleWhichLinkTo(typeof(IViewersPlayer));
                if (vpLinkModule != null)
                {
                    if (!handlerModuleCollection.Contains(vpLinkModule))
                    {
                        handlerModuleCollection.Add(vpLinkModule);
                    }
                }

                // The trips selector gets fileID and udt with both flags false; the position type
                // is not passed to it.
                var tsLinkModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (tsLinkModule != null)
                {
                    ((GarraTix.UI.ITripsSelector)tsLinkModule.Module).SetZeroEntry(
                        tsLinkModule.CreateShellProvider(Shell), fileID, udt, false, false);
                    // Iterates the modules linked to the trips selector and skips this viewer's
                    // own InstalledModule, so this viewer is not called back as one of the other
                    // viewers.
                    foreach (var module in tsLinkModule.GetLinkedModules(typeof(ITripsSelector)))
                    {
                        if (module != InstalledModule)
                        {
                            // Only modules implementing IViewer are touched, and a viewer with no
                            // linked player is skipped entirely: it gets no SetZeroEntry and adds
                            // nothing to the set.
                            if (module.Module is IViewer)
                            {
                                InstalledModule handlerModule = null;
                                // The viewer is sent fileID, udt and type with two false flags and
                                // null, and only then is its player marked for notification.
                                var vplayerLinkModule = module.GetModuleWhichLinkTo(typeof(IViewersPlayer));
                                if (vplayerLinkModule != null)
                                {
                                    ((GarraTix.UI.IViewer)module.Module).SetZeroEntry(
                                        module.CreateShellProvider(Shell), fileID, udt, type, false, false, null);
                                    handlerModule = vplayerLinkModule;
                                }
                                if (handlerModule != null)
                                {
                                    if (!handlerModuleCollection.Contains(handlerModule))
                                    {
                                        handlerModuleCollection.Add(handlerModule);
                                    }
                                }
                            }
                        }
                    }

                    // Each player receives only udt and the trips selector's GUID, not fileID or
                    // the position type.
                    foreach (var module in handlerModuleCollection)
                    {
                        ((GarraTix.UI.IViewersPlayer)module.Module).SetZeroEntry(module.CreateShellProvider(Shell), udt, tsLinkModule.GUID);                        
                    }
                }
            }, typeof(IViewer));
        }

        /// <summary>
        /// Follows the same four-step broadcast as SetZeroEntry, calling SetCurrentEntry on the
        /// trips selector, the other viewers with players and each distinct player instead.
        /// </summary>
        public void SetCurrentEntry(int fileID, DateTime udt, PositionType type)
        {
            Shell.InCrossWorking(() =>
            {
                var handlerModuleCollection = new SortedSet<InstalledModule>();
                // The viewer's own player goes into the set first, so it is notified even when no
                // other viewer shares it, provided a trips selector exists.
                var vpLinkModule = InstalledModule.GetModuleWhichLinkTo(typeof(IViewersPlayer));
                if (vpLinkModule != null)
                {
                    if (!handlerModuleCollection.Contains(vpLinkModule))
                    {
                        handlerModuleCollection.Add(vpLinkModule);
                    }
                }

                var tsLinkModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (tsLinkModule != null)
                {
                    ((GarraTix.UI.ITripsSelector)tsLinkModule.Module).SetCurrentEntry(
                        tsLinkModule.CreateShellProvider(Shell), fileID, udt, false, false);
                    // As in SetZeroEntry, this viewer and viewers without a player are excluded
                    // from the per-viewer call.
                    foreach (var module in tsLinkModule.GetLinkedModules(typeof(ITripsSelector)))
                    {
                        if (module != InstalledModule)
                        {
                            if (module.Module is IViewer)
                            {
                                InstalledModule handlerModule = null;
                                var vplayerLinkModule = module.GetModuleWhichLinkTo(typeof(IViewersPlayer));
                                if (vplayerLinkModule != null)
                                {
                                    ((GarraTix.UI.IViewer)module.Module).SetCurrentEntry(
                                        module.CreateShellProvider(Shell), fileID, udt, type, false, false, null);
                                    handlerModule = vplayerLinkModule;
                                }
                                if (handlerModule != null)
                                {
                                    if (!handlerModuleCollection.Contains(handlerModule))
                                    {
                                        handlerModuleCollection.Add(handlerModule);
                                    }
                                }
                            }
                        }
                    }

                    // A player linked to several viewers is in the set once, so it receives a
                    // single SetCurrentEntry with udt and the trips selector GUID.
                    foreach (var module in handlerModuleCollection)
                    {
                        ((GarraTix.UI.IViewersPlayer)module.Module).SetCurrentEntry(module.CreateShellProvider(Shell), udt, tsLinkModule.GUID);
                    }
                }
            }, typeof(IViewer));
        }
    
        /// <summary>
        /// Returns the trips selector's current trip, or null when none is linked.
        /// </summary>
        public TripInfo GetCurrentTripInfo()
        {
            return Shell.InCrossWorking(() =>
            {
                var tsModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (tsModule != null)
                {
                    return ((GarraTix.UI.ITripsSelector)tsModule.Module).GetCurrentTripInfo(
                        tsModule.CreateShellProvider(Shell));
                }
                return null;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Returns trip info per GUID for multiple trips from the trips selector, or null when none
        /// is linked.
        /// </summary>
        public Dictionary<Guid, TripInfo> GetCurrentMultiTripInfo()
        {
            return Shell.InCrossWorking(() =>
            {
                var tsModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (tsModule != null)
                {
                    return ((GarraTix.UI.ITripsSelector)tsModule.Module).GetCurrentMultiTripInfo(
                        tsModule.CreateShellProvider(Shell));
                }
                return null;
            }, typeof(IViewer));
        }

        /// <summary>
        /// The fallback 0 is converted to PositionType, giving whatever value 0 has in that enum.
        /// </summary>
        public PositionType GetStartPosition()
        {
            return Shell.InCrossWorking(() =>
            {
                var tsModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (tsModule != null)
                {
                    return ((GarraTix.UI.ITripsSelector) tsModule.Module).GetStartPosition(
                        tsModule.CreateShellProvider(Shell));
                }
                return 0;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Asks the trips selector for the distance at dt for the given position type; 0 is
        /// returned when none is linked, the same as a real zero distance.
        /// </summary>
        public double GetDistByDateTime(DateTime dt, PositionType type)
        {
            return Shell.InCrossWorking(() =>
            {
                var tsModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (tsModule != null)
                {
                    return ((GarraTix.UI.ITripsSelector)tsModule.Module).GetDistByDateTime(
                        tsModule.CreateShellProvider(Shell), dt, type);
                }
                return 0;
            }, typeof(IViewer));
        }
  
        /// <summary>
        /// Inverse of GetDistByDateTime; DateTime.MinValue marks the missing-selector case.
        /// </summary>
        public DateTime GetDateTimeByDist(double dist, PositionType type)
        {
            return Shell.InCrossWorking(() =>
            {
                var tsModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (tsModule != null)
                {
                    return ((GarraTix.UI.ITripsSelector) tsModule.Module).GetDateTimeByDist(
                        tsModule.CreateShellProvider(Shell), dist, type);
                }
                return DateTime.MinValue;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Asks for a graph of ordinateName against an abscissa chosen by AbscissType; null when no
        /// trips selector is linked.
        /// </summary>
        public GraphArrays GetCurrentTripGraph(string ordinateName, AbscissType abscissType)
        {
            return Shell.InCrossWorking(() =>
            {
                var dLinkModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (dLinkModule != null)
                {
                    return ((GarraTix.UI.ITripsSelector)dLinkModule.Module).GetCurrentTripGraph(
                        dLinkModule.CreateShellProvider(Shell), ordinateName, abscissType);
                }
                return null;
            }, typeof(IViewer));
        }
        
        /// <summary>
        /// Same as the AbscissType overload, but the abscissa is chosen by name.
        /// </summary>
        public GraphArrays GetCurrentTripGraph(string ordinateName, string abscissName)
        {
            return Shell.InCrossWorking(() =>
            {
                var dLinkModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (dLinkModule != null)
                {
                    return ((GarraTix.UI.ITripsSelector)dLinkModule.Module).GetCurrentTripGraph(
                        dLinkModule.CreateShellProvider(Shell), ordinateName, abscissName);
                }
                return null;
            }, typeof(IViewer));
        }
        
        /// <summary>
        /// Unlike most calls here, the trips selector gets no shell provider, only ordinateName.
        /// </summary>
        public StageDataArrays GetCurrentTripStages(string ordinateName)
        {
            return Shell.InCrossWorking(() =>
            {
                var dLinkModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (dLinkModule != null)
                {
                    return ((GarraTix.UI.ITripsSelector)dLinkModule.Module).GetCurrentTripStages(
                        ordinateName);
                }
                return null;
            }, typeof(IViewer));
        }
        /// <summary>
        /// The explicit cast requires the selector's result to be a SortedDictionary&lt;string,
        /// object&gt; at runtime; null is returned when no trips selector is linked.
        /// </summary>
        public SortedDictionary<string, object> GetParams(DateTime dateTime, bool allAsInstant, IDisposable aga2Obj)
        {
            return Shell.InCrossWorking(() =>
            {
                var tsLinkModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (tsLinkModule != null)
                {
                    return (SortedDictionary<string, object>)
                        ((GarraTix.UI.ITripsSelector)tsLinkModule.Module).GetParams(
                            tsLinkModule.CreateShellProvider(Shell), dateTime, allAsInstant, aga2Obj);
                }
                return null;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Range overload: returns parameters and switch statuses for startDateTime to endDateTime
        /// as one tuple, or null when no trips selector is linked.
        /// </summary>
        public Tuple<SortedDictionary<string, object>, SortedDictionary<string, DevSwitchPrmStatusInfo>> GetParams(DateTime startDateTime, DateTime endDateTime, bool findUsingValues, IDisposable aga2Obj)
        {
            return Shell.InCrossWorking(() =>
            {
                var tsLinkModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (tsLinkModule != null)
                {
                    return ((GarraTix.UI.ITripsSelector)tsLinkModule.Module).GetParams(
                        tsLinkModule.CreateShellProvider(Shell), startDateTime, endDateTime, findUsingValues, aga2Obj);
                }
                return null;
            }, typeof(IViewer));
        }
            
        /// <summary>
        /// Reports false when no trips selector is linked, the same answer as an idle selector.
        /// </summary>
        public bool TripsSelectorIsBusy()
        {
            return Shell.InCrossWorking(() =>
            {
                var tsLinkModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (tsLinkModule != null)
                {
                    return ((GarraTix.UI.ITripsSelector)tsLinkModule.Module).TripsSelectorIsBusy(
                        tsLinkModule.CreateShellProvider(Shell));
                }
                return false;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Passes the given track points with dateTime and allAsInstant to the trips selector; null
        /// when none is linked.
        /// </summary>
        public SortedDictionary<string, object> GetMultitripParams(DateTime dateTime, TrackPoint[] points, bool allAsInstant)
        {
            return Shell.InCrossWorking(() =>
            {
                var tsLinkModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (tsLinkModule != null)
                {
                    return ((GarraTix.UI.ITripsSelector)tsLinkModule.Module).GetMultitripParams(
                        tsLinkModule.CreateShellProvider(Shell), dateTime, points, allAsInstant);
                }
                return null;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Forwards onlyCurrentStatuses and aga2Obj unchanged to the trips selector and returns its
        /// statuses keyed by name, or null.
        /// </summary>
        public SortedDictionary<string, DevSwitchPrmStatusInfo> GetStatuses(DateTime dateTime, bool onlyCurrentStatuses, IDisposable aga2Obj)
        {
            return Shell.InCrossWorking(() =>
            {
                var tsLinkModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (tsLinkModule != null)
                {
                    return ((GarraTix.UI.ITripsSelector)tsLinkModule.Module).GetStatuses(
                        tsLinkModule.CreateShellProvider(Shell), dateTime, onlyCurrentStatuses, aga2Obj);
                }
                return null;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Returns the trips selector's source info, or null when none is linked.
        /// </summary>
        public SourceInfo GetSourceInfo()
        {
            return Shell.InCrossWorking(() =>
            {
                var tsLinkModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (tsLinkModule != null)
                {
                    return ((GarraTix.UI.ITripsSelector)tsLinkModule.Module).GetSourceInfo(
                        tsLinkModule.CreateShellProvider(Shell));
                }                
                return null;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Unlike its neighbours, the fallback is a tuple of two empty arrays rather than null, so
        /// callers can read both items without a null check on the tuple.
        /// </summary>
        public Tuple<SourceInfo[], SourceInfo[]> GetSourceInfoArray()
        {
            return Shell.InCrossWorking(() =>
            {
                var tsLinkModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (tsLinkModule != null)
                {
                    return ((GarraTix.UI.ITripsSelector)tsLinkModule.Module).GetSourceInfoArray(
                        tsLinkModule.CreateShellProvider(Shell));
                }
                return new Tuple<SourceInfo[], SourceInfo[]>(new SourceInfo[0], new SourceInfo[0]);
            }, typeof(IViewer));
        }
        
        /// <summary>
        /// Finds the database with dataBaseGuid among modules linked to the data handler behind the
        /// device selector. It asks that database for old and new sources of guid and trims each
        /// list by an entries limit. Any missing link, unknown database or empty old list returns
        /// two empty arrays and ReportTimeSpan.Empty.
        /// </summary>
        public Tuple<SourceInfo[], SourceInfo[], ReportTimeSpan> GetSourceInfoArray(Guid dataBaseGuid, Guid guid, SourceType sourceType, int entriesLimit)
        {
            // These defaults are captured by the lambda and returned unchanged when any step
            // inside it fails.
            SourceInfo[] oldSourceInfoArr = new SourceInfo[0];
            SourceInfo[] newSourceInfoArr = new SourceInfo[0];
            ReportTimeSpan reportTimeSpan = ReportTimeSpan.Empty;
            Shell.InCrossWorking(() =>
            {
                var dLinkModule_g = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                if (dLinkModule_g != null)
                {
                    var hLinkModule = dLinkModule_g.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                    if (hLinkModule != null)
                    {
                        // Matched by GUID among the handler's linked modules; if two share the
                        // GUID, the first wins, and it must still pass the IDeviceDataBase check.
                        var module = hLinkModule.GetLinkedModules(typeof(IDeviceDataHandler)).
                            FirstOrDefault(extModule => extModule.GUID == dataBaseGuid);

                        if (module != null && module.Module is IDeviceDataBase)
                        {
                            var entriesLimitDict = new Dictionary<Guid, int>();
                            var oldSourceInfoDict = new Dictionary<Guid, SourceInfo[]>();
                            var newSourceInfoDict = new Dictionary<Guid, SourceInfo[]>();
                            // The extender fills the three dictionaries keyed by source GUID; only
                            // one key, guid, is asked for and read back.
                            IZennoDorExtenders.GetOrderedSourcesAndRoutesInfo(module.CreateShellProvider(Shell), module,
                                new[] { guid }, sourceType, entriesLimitDict,
                                    oldSourceInfoDict, newSourceInfoDict);

                            int sourceEntriesLimit;
                            SourceInfo[] oldArr, newArr;

                            // Work goes on only when entriesLimitDict has an entry for guid and
                            // the old array for guid exists and is non-empty, which also keeps the
                            // later Last() call from throwing.
                            if (entriesLimitDict.TryGetValue(guid, out sourceEntriesLimit)
                                && oldSourceInfoDict.TryGetValue(guid, out oldArr) && oldArr.Length != 0)
                            {
                                // A missing new array is treated as empty, so the new result is
                                // then empty as well.
                                if (!newSourceInfoDict.TryGetValue(guid, out newArr))
                                    newArr = new SourceInfo[0];

                                int newEntriesLimit = entriesLimit;
                                // A non-zero entriesLimit from the caller is used as is; only 0
                                // makes the code derive a limit.
                                if (newEntriesLimit == 0)
                                {
                                    int actualEntriesLimit;
                                    int possibleEntriesLimit;

                                    // The data handler returns a report time span and two limits
                                    // through out parameters; Shell is cast to IZennoDor to get
                                    // the device time zone for guid.
                                    reportTimeSpan = ((IDeviceDataHandler)hLinkModule.Module).GetEntriesLimits(
                                        hLinkModule.CreateShellProvider(Shell), guid, ((IZennoDor)Shell).GetDeviceTimeZone(guid),
                                        out actualEntriesLimit, out possibleEntriesLimit);
                                    // With no report span, the limit depends on the format of the
                                    // last element of the old array, for example BIN_GAMMA_1 with
                                    // a possible limit of 5000 gives 5000.
                                    if (reportTimeSpan == ReportTimeSpan.Empty)
                                    {
                                        // A format not listed here leaves newEntriesLimit at 0,
                                        // and that 0 is what GetNeededSourceInfoArray receives.
                                        switch (oldArr.Last().binFormatType)
                                        {
                                            case BinFormatType.BIN_GAMMA_1:
                                                newEntriesLimit = possibleEntriesLimit;
                                                break;
                                            case BinFormatType.BIN_NGAMMA_1:
                                            case BinFormatType.BIN_GAMMA:
                                                newEntriesLimit = actualEntriesLimit;
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        // When the handler returns a real report span, the count
                                        // cap becomes 2000000000, the same value used for the new
                                        // array, and the span goes back in the tuple.
                                        newEntriesLimit = 2000000000;
                                    }
                                }

                                // Old sources are trimmed by the chosen limit, while new sources
                                // always get the 2000000000 cap.
                                oldSourceInfoArr = IZennoDorExtenders.GetNeededSourceInfoArray(oldArr, newEntriesLimit);
                                newSourceInfoArr = IZennoDorExtenders.GetNeededSourceInfoArray(newArr, 2000000000);
                            }
                        }
                    }
                }
            }, typeof(IViewer));
            // The tuple order is old sources, new sources, then the report span, which stays Empty
            // unless the handler supplied one.
            return new Tuple<SourceInfo[], SourceInfo[], ReportTimeSpan>(oldSourceInfoArr, newSourceInfoArr, reportTimeSpan);
        }
    
        /// <summary>
        /// Like GetCurrentTripStages, calls the trips selector without a shell provider; null when
        /// none is linked.
        /// </summary>
        public DevPrmsGroupChartInfo[] GetCharts()
        {
            return Shell.InCrossWorking(() =>
            {
                var tsLinkModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (tsLinkModule != null)
                {
                    return ((GarraTix.UI.ITripsSelector)tsLinkModule.Module).GetCharts();
                }
                return null;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Public lookup through the device selector; the protected override above instead asks a
        /// data handler for the same kind of array.
        /// </summary>
        public OnlineInfo[] GetOnlineInfoArray(Guid guid)
        {
            return Shell.InCrossWorking(() =>
            {
                var dLinkModule_g = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                if (dLinkModule_g != null)
                {
                    return ((GarraTix.UI.IDeviceSelector)dLinkModule_g.Module).GetOnlineInfoArray(
                        dLinkModule_g.CreateShellProvider(Shell), guid);
                }
                return null;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Returns online info arrays for guid's children, keyed by child GUID, from the device
        /// selector, or null.
        /// </summary>
        public Dictionary<Guid, OnlineInfo[]> GetChildrenOnlineInfoArrays(Guid guid)
        {
            return Shell.InCrossWorking(() =>
            {
                var dLinkModule_g = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                if (dLinkModule_g != null)
                {
                    return ((GarraTix.UI.IDeviceSelector)dLinkModule_g.Module).GetChildrenOnlineInfoArrays(
                        dLinkModule_g.CreateShellProvider(Shell), guid);
                }
                return null;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Comes from the trips selector; type and imagesSize pass through unchanged.
        /// </summary>
        public DevPrmsGroupInfo[] GetDevPrmsGroupInfoArray(DevPrmsType type, ImagesSize imagesSize)
        {
            return Shell.InCrossWorking(() =>
            {
                var tsLinkModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (tsLinkModule != null)
                {
                    return ((GarraTix.UI.ITripsSelector)tsLinkModule.Module).
                        GetDevPrmsGroupInfoArray(tsLinkModule.CreateShellProvider(Shell), type, imagesSize);
                }
                return null;
            }, typeof(IViewer));
        }
            
        /// <summary>
        /// The overload without a GUID asks the trips selector; the one with a device GUID below
        /// asks the device selector. The same split applies to SetDevPrmsRoutes and
        /// DeleteDevPrmsRoutes.
        /// </summary>
        public DevPrmsRouteInfo[] GetDevPrmsRouteInfoArray()
        {
            return Shell.InCrossWorking(() =>
            {
                var tsLinkModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (tsLinkModule != null)
                {
                    return ((GarraTix.UI.ITripsSelector)tsLinkModule.Module).GetDevPrmsRouteInfoArray(
                        tsLinkModule.CreateShellProvider(Shell));
                }
                return null;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Returns the device selector's routes for guid, or null when no device selector is
        /// linked.
        /// </summary>
        public DevPrmsRouteInfo[] GetDevPrmsRouteInfoArray(Guid guid)
        {
            return Shell.InCrossWorking(() =>
            {
                var dLinkModule_g = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                if (dLinkModule_g != null)
                {
                    return ((GarraTix.UI.IDeviceSelector)dLinkModule_g.Module).GetDevPrmsRouteInfoArray(
                        dLinkModule_g.CreateShellProvider(Shell), guid);
                }
                return null;
            }, typeof(IViewer));
        }
    
        /// <summary>
        /// Hands routesSettings to the trips selector; silently skipped when none is linked.
        /// </summary>
        public void SetDevPrmsRoutes(DevPrmsRouteInfo[] routesSettings)
        {
            Shell.InCrossWorking(() =>
            {
                var tsLinkModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (tsLinkModule != null)
                {
                    ((GarraTix.UI.ITripsSelector)tsLinkModule.Module).SetDevPrmsRoutes(
                        tsLinkModule.CreateShellProvider(Shell), routesSettings);
                }
            }, typeof(IViewer));
        }

        /// <summary>
        /// Device-specific variant: routes for deviceGuid are sent to the device selector.
        /// </summary>
        public void SetDevPrmsRoutes(Guid deviceGuid, DevPrmsRouteInfo[] routesSettings)
        {
            Shell.InCrossWorking(() =>
            {
                var dLinkModule_g = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                if (dLinkModule_g != null)
                {
                    ((GarraTix.UI.IDeviceSelector)dLinkModule_g.Module).SetDevPrmsRoutes(
                        dLinkModule_g.CreateShellProvider(Shell), deviceGuid, routesSettings);
                }
            }, typeof(IViewer));
        }

        /// <summary>
        /// Deletes the given routes through the trips selector; no-op without one.
        /// </summary>
        public void DeleteDevPrmsRoutes(Guid[] routesGuids)
        {
            Shell.InCrossWorking(() =>
            {
                var tsLinkModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (tsLinkModule != null)
                {
                    ((GarraTix.UI.ITripsSelector)tsLinkModule.Module).DeleteDevPrmsRoutes(
                        tsLinkModule.CreateShellProvider(Shell), routesGuids);
                }
            }, typeof(IViewer));
        }
        
        /// <summary>
        /// Deletes routes of deviceGuid through the device selector; no-op without one.
        /// </summary>
        public void DeleteDevPrmsRoutes(Guid deviceGuid, Guid[] routesGuids)
        {
            Shell.InCrossWorking(() =>
            {
                var dLinkModule_g = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                if (dLinkModule_g != null)
                {
                    ((GarraTix.UI.IDeviceSelector)dLinkModule_g.Module).DeleteDevPrmsRoutes(
                        dLinkModule_g.CreateShellProvider(Shell), deviceGuid, routesGuids);
                }
            }, typeof(IViewer));
        }
        
        /// <summary>
        /// Asks the device selector to build bands from the given parameter groups and column
        /// width; null when none is linked.
        /// </summary>
        public AGBandInfo[] GetDevPrmBands(DevPrmsGroupInfo[] devPrmsGroupInfoArray, float columnsWidth)
        {
            return Shell.InCrossWorking(() =>
            {
                var dLinkModule_g = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                if (dLinkModule_g != null)
                {
                    return ((GarraTix.UI.IDeviceSelector)dLinkModule_g.Module).GetDevPrmBands(
                        dLinkModule_g.CreateShellProvider(Shell), devPrmsGroupInfoArray, columnsWidth);
                }
                return null;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Returns the trips selector's zero-entry time, or DateTime.MinValue when none is linked.
        /// </summary>
        public DateTime GetZeroUDT()
        {
            return Shell.InCrossWorking(() =>
            {
                var tsLinkModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (tsLinkModule != null)
                {
                    return ((GarraTix.UI.ITripsSelector) tsLinkModule.Module).GetZeroUDT(
                        tsLinkModule.CreateShellProvider(Shell));
                }
                return DateTime.MinValue;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Returns the current-entry time; DateTime.MinValue when no trips selector is linked.
        /// </summary>
        public DateTime GetCurrentUDT()
        {
            return Shell.InCrossWorking(() =>
            {
                var tsLinkModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (tsLinkModule != null)
                {
                    return ((GarraTix.UI.ITripsSelector)tsLinkModule.Module).GetCurrentUDT(
                        tsLinkModule.CreateShellProvider(Shell));
                }
                return DateTime.MinValue;
            }, typeof(IViewer));
        }
   
        /// <summary>
        /// -1 marks the missing trips selector case.
        /// </summary>
        public int GetCurrentFileID()
        {
            return Shell.InCrossWorking(() =>
            {
                var tsLinkModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (tsLinkModule != null)
                {
                    return ((GarraTix.UI.ITripsSelector)tsLinkModule.Module).GetCurrentFileID(
                        tsLinkModule.CreateShellProvider(Shell));
                }
                return -1;
            }, typeof(IViewer));
        }

        /// <summary>
        /// ReportTimeSpan.Empty is returned when no trips selector is linked.
        /// </summary>
        public ReportTimeSpan GetSelectedUDT()
        {
            return Shell.InCrossWorking(() =>
            {
                var tsLinkModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (tsLinkModule != null)
                {
                    return ((GarraTix.UI.ITripsSelector)tsLinkModule.Module).GetSelectedUDT(
                        tsLinkModule.CreateShellProvider(Shell));
                }
                return ReportTimeSpan.Empty;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Only Device and GeoFence element types are handled; any other type, or a missing
        /// selector, falls through to null. onlineInfo is used only for devices.
        /// </summary>
        public ViewProperties GetGroupOrElementProps(ElementType element, Guid guid, OnlineInfo onlineInfo)
        {
            return Shell.InCrossWorking(() =>
            {
                switch (element)
                {
                    case ElementType.Device:
                        var dsLinkModule_g = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                        if (dsLinkModule_g != null)
                        {
                            return ((IDeviceSelector)dsLinkModule_g.Module).GetGroupOrDeviceProps(
                                dsLinkModule_g.CreateShellProvider(Shell), guid, onlineInfo);
                        }
                        break;
                    case ElementType.GeoFence:
                        var gsLinkModule_g = InstalledModule.GetModuleWhichLinkTo(typeof(IGeoFenceSelector));
                        if (gsLinkModule_g != null)
                        {
                            return ((GarraTix.UI.IGeoFenceSelector)gsLinkModule_g.Module).GetGroupOrGeoFenceProps(
                                gsLinkModule_g.CreateShellProvider(Shell), guid);
                        }
                        break;
                }
                return null;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Same dispatch as GetGroupOrElementProps; for geofences onlineInfoDict is not passed on,
        /// and other element types give null.
        /// </summary>
        public Dictionary<Guid, ViewProperties> GetGroupChildrenProps(ElementType element , Guid guid, Dictionary<Guid, OnlineInfo> onlineInfoDict)
        {
            return Shell.InCrossWorking(() =>
            {
                switch (element)
                {
                    case ElementType.Device:
                        var dsLinkModule_g =
                            InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                        if (dsLinkModule_g != null)
                        {
                            return ((IDeviceSelector)dsLinkModule_g.Module).
                                GetGroupChildrenProps(dsLinkModule_g.CreateShellProvider(Shell), guid, onlineInfoDict);
                        }
                        break;
                    case ElementType.GeoFence:
                        var gsLinkModule_g =
                            InstalledModule.GetModuleWhichLinkTo(typeof(IGeoFenceSelector));
                        if (gsLinkModule_g != null)
                        {
                            return ((GarraTix.UI.IGeoFenceSelector) gsLinkModule_g.Module).
                                GetGroupChildrenProps(gsLinkModule_g.CreateShellProvider(Shell), guid);
                        }
                        break;
                }
                return null;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Device-selector-only overload. A lambda cannot assign out parameters, so the selector
        /// writes the captured locals and they are copied out after InCrossWorking; both are null
        /// when no device selector is linked.
        /// </summary>
        public Dictionary<Guid, ViewProperties> GetGroupChildrenProps(Guid guid, Dictionary<Guid, OnlineInfo> onlineInfoDict, HashSet<Guid> checkedChildren, out Dictionary<GroupOrElementInfo, bool> geoFenceInfo, out Dictionary<PropertyTable, bool> visibleGFTables)
        {
            Dictionary<GroupOrElementInfo, bool> geoFenceInfo_g = null;
            Dictionary<PropertyTable, bool> visibleGFTables_g = null;
            var result = Shell.InCrossWorking(() =>
            {
                var dsLinkModule =
                    InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                if (dsLinkModule != null)
                {
                    return ((IDeviceSelector)dsLinkModule.Module).
                        GetGroupChildrenProps(dsLinkModule.CreateShellProvider(Shell), guid, 
                        onlineInfoDict, checkedChildren, out geoFenceInfo_g, out visibleGFTables_g);
                }
                return null;
            }, typeof(IViewer));
            geoFenceInfo = geoFenceInfo_g;
            visibleGFTables = visibleGFTables_g;
            return result;
        }
        
        /// <summary>
        /// Takes a different route from the other methods. It looks among the trips selector's
        /// linked modules for the first one that is an IDeviceSelector, rather than this viewer's
        /// own device-selector link. It then passes the entries to that selector's data handler,
        /// with -1 as the last argument.
        /// </summary>
        public void AddClassicDataEntries2(object table, DevPrmsType type, DataArrays arrays, StageArrays stArr)
        {
            Shell.InCrossWorking(
                () =>
                {
                    var tsLinkModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                    if (tsLinkModule != null)
                    {
                        // FirstOrDefault means only the first device selector linked to the trips
                        // selector is used, even if several are linked.
                        var dsLinkModule =
                            tsLinkModule.GetLinkedModules(typeof(ITripsSelector)).FirstOrDefault(
                                item => item.Module is IDeviceSelector);

                        if (dsLinkModule != null)
                        {
                            var hLinkModule = dsLinkModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                            if (hLinkModule != null)
                            {
                                ((IDeviceDataHandler)hLinkModule.Module).AddClassicDataEntries2(
                                    hLinkModule.CreateShellProvider(Shell), table,
                                    type, arrays, stArr, -1);
                            }
                        }
                    }
                }, typeof(IViewer));
        }

        /// <summary>
        /// Notifies the device selector through NewMessage; no-op without one.
        /// </summary>
        public void NewMessage()
        {
            Shell.InCrossWorking(() =>
            {
                var dsLinkModule = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                if (dsLinkModule != null)
                {
                    ((GarraTix.UI.IDeviceSelector) dsLinkModule.Module).NewMessage(
                        dsLinkModule.CreateShellProvider(Shell));
                }
            }, typeof(IViewer));
        }

        /// <summary>
        /// Looks the database up among all installed modules in Shell.settings by GUID, without
        /// following any link from this viewer. It returns false when none matches.
        /// </summary>
        public bool SplitFile(Guid dataBaseGuid, Guid guid, string fileName, int pos, string newFileName1, string newFileName2)
        {
            return Shell.InCrossWorking(() =>
            {
                var module = Shell.settings.installedModules.
                    FirstOrDefault(extModule => extModule.Module is IDeviceDataBase && extModule.GUID == dataBaseGuid);

                if (module != null)
                {
                    return ((GarraTix.UI.IDeviceDataBase)module.Module).SplitFile(
                        module.CreateShellProvider(Shell), guid, fileName, pos, newFileName1, newFileName2);
                }
                return false;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Finds the database by GUID among all installed modules, as SplitFile does, and returns
        /// false when no match exists.
        /// </summary>
        public bool FileExists(Guid dataBaseGuid, Guid guid, string fileName)
        {
            return Shell.InCrossWorking(() =>
            {
                var module = Shell.settings.installedModules.
                    FirstOrDefault(extModule => extModule.Module is IDeviceDataBase && extModule.GUID == dataBaseGuid);

                if (module != null)
                {
                    return ((GarraTix.UI.IDeviceDataBase)module.Module).FileExists(
                        module.CreateShellProvider(Shell), guid, fileName);
                }
                return false;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Same global database lookup; fileEntries and fileName are passed to the database
        /// unchanged.
        /// </summary>
        public bool SaveEntriesToFile(Guid dataBaseGuid, Guid guid, 
            Dictionary<string, int[]> fileEntries, string fileName)
        {
            return Shell.InCrossWorking(() =>
            {
                var module = Shell.settings.installedModules.
                    FirstOrDefault(extModule => extModule.Module is IDeviceDataBase && extModule.GUID == dataBaseGuid);

                if (module != null)
                {
                    return ((GarraTix.UI.IDeviceDataBase)module.Module).SaveEntriesToFile(
                        module.CreateShellProvider(Shell), guid, fileEntries, fileName);
                }
                return false;
            }, typeof(IViewer));
        }
        
        /// <summary>
        /// True only when a device selector is linked to this viewer.
        /// </summary>
        public bool IsDSPresent()
        {
            return Shell.InCrossWorking(() =>
            {
                return InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector)) != null;
            }, typeof(IViewer));
        }

        /// <summary>
        /// True only when a geofence selector is linked to this viewer.
        /// </summary>
        public bool IsGSPresent()
        {
            return Shell.InCrossWorking(() =>
            {
                return InstalledModule.GetModuleWhichLinkTo(typeof(IGeoFenceSelector)) != null;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Two hops: the trips selector linked to this viewer, then the time span selector linked
        /// to that trips selector; either missing gives ReportTimeSpan.Empty.
        /// </summary>
        public ReportTimeSpan GetTimeSpan()
        {
            return Shell.InCrossWorking(() =>
            {
                var dLinkModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (dLinkModule != null)
                {
                    var oLinkModule = dLinkModule.GetModuleWhichLinkTo(typeof(ITimeSpanSelector));
                    if (oLinkModule != null)
                    {

                        return ((GarraTix.UI.ITimeSpanSelector)oLinkModule.Module).GetTimeSpan(
                            oLinkModule.CreateShellProvider(Shell));
                    }
                }
                return ReportTimeSpan.Empty;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Explicit interface implementation that forwards every argument unchanged to the base
        /// GetOnlineInfo, so callers holding an IViewerProvider reach the base logic.
        /// </summary>
        Dictionary<Guid, OnlineInfo> IViewerProvider.GetOnlineInfo(Guid aGuid, SourceType aSourseType, Dictionary<Guid, OnlineInfo> aCurOnlineInfo, Dictionary<Guid, DataArrays> aDataArrays, bool aCreateDataArray, int aLimitEntries, ImagesSize aImageSize, ImagesSize aGFImageSize, TimeZoneInfo aAlternateTzi, CancellationToken aTokenSource, ReportProgress aReportProgress, bool aPreloadCasheFiles)
        {
            return base.GetOnlineInfo(aGuid, aSourseType, aCurOnlineInfo, aDataArrays, aCreateDataArray, aLimitEntries, aImageSize, aGFImageSize, aAlternateTzi, aTokenSource, aReportProgress, aPreloadCasheFiles);
        }
		#endregion
    }
}
