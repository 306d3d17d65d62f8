/*
 * Adds the UI side to the shared device data handler. At start-up it prunes and unpacks files in
 * the common Statuses folder and syncs the module's address list with them; it also builds the
 * settings pages the shell asks for. Settings changes arriving through FireChanges or
 * InvalidSources gather flags in the pending fields and either start a background online run or
 * cancel the busy one, which the completion handler then restarts. Status collections built by
 * updateStatusImages give SetImages the icons it attaches to statuses, and GetImageForStages
 * composes strips from them, cached until InitNewCacheImages runs.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using GarraTix;
using GarraTix.Classes;
using GarraTix.Extenders;
using GarraTix.ModuleProviders;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI.Modules.DeviceDataHandler.Tasks;
using ZennoDor.UI.Modules.DeviceDataHandler.TasksDevice;
using Ionic.Zip;
using Images = GarraTix.Extenders.KeyedImages;
using ReportDynamicData = GarraTix.ReportDynamicData;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public sealed partial class DeviceDataHandler : ZennoDor.Modules.DeviceDataHandler.DeviceDataHandler, GarraTix.UI.IDeviceDataHandler, GarraTix.UI.IAutoGRAPHModule, GarraTix.IAutoGRAPHModule
    {
        #region Поля

        /// <summary>
        /// Composed stage strips keyed by status object. It stays null until InitNewCacheImages
        /// runs, and GetImageForStages reads it without a null check, so that call must come first.
        /// </summary>
        private Dictionary<DevSwitchPrmStatusInfo, Image> statusImageCache = null;
        /// <summary>
        /// Set once updateStatusImages has built the collections. Only after that does a later call
        /// pass the current collections and sizes on as the old ones.
        /// </summary>
        private bool imageCollectionsUpdated = false;

        /// <summary>
        /// Status image collections for the three sizes, filled through ref arguments of
        /// updateImageCollections. They are null until the first updateStatusImages, and the
        /// updateImagesCommon overloads read the small and medium ones directly.
        /// </summary>
        public ImageCollection smallStatusImages = null;
        public ImageCollection mediumStatusImages = null;
        public ImageCollection largeStatusImages = null;

        /// <summary>
        /// Folder passed to updateImageCollections as the current source, and as the old folder on
        /// later rebuilds.
        /// </summary>
        public string statusesFolder = null;

        /// <summary>
        /// Set by Close. It stops startRefreshOnlineParams from starting new runs and makes a
        /// cancelled run end as cancelled.
        /// </summary>
        private bool isClosing = false;

        /// <summary>
        /// Background worker whose runs carry a DeviceSession. worker_DoWork polls its
        /// CancellationToken between ranges of work.
        /// </summary>
        private readonly GarraTix.UI.BackgroundWorkerWithToken onlineWorker = new GarraTix.UI.BackgroundWorkerWithToken();

        /// <summary>
        /// Change flags gathered per element kind until the next run starts. refreshOnlineParams
        /// shows which element feeds which field.
        /// </summary>
        private SettingsType pendingModuleChanges = 0;
        private SettingsType pendingGroupChanges = 0;
        private SettingsType pendingDeviceChanges = 0;
        private SettingsType pendingIndicatorChanges = 0;
        private SettingsType pendingTaskChanges = 0;

        /// <summary>
        /// True after a busy run was cancelled to make way for new changes. The completion handler
        /// then restarts instead of finishing.
        /// </summary>
        private bool cancelRequested = false;

        #endregion Поля

        #region Открытые методы

        /// <summary>
        /// Runs the base initialization, then tidies the Statuses folder. Unprefixed bitmaps and
        /// their descriptions are deleted, this scheme's prefixed bitmaps are deleted and
        /// remembered, every archive has its .bin entries unpacked, and this scheme's prefixed
        /// archives are deleted. The remembered names are then applied to the module's address
        /// settings. A deletion that meets UnauthorizedAccessException is retried through
        /// UACOperations, and any other failure is only logged.
        /// </summary>
        public override void Initialize(IZennoDor shellProvider)
        {
            base.Initialize(shellProvider);

            // The loop body runs once and every exit is a break, so it acts as a block the early
            // checks can leave.
            while (true)
            {
                // The Statuses subfolder of the common data folder. If it does not exist, both
                // lists stay empty and the first check below ends the loop.
                string statusesFolder = Path.Combine(GlobalSettings.commonDataFolder, "Statuses");

                // Description paths, as "Statuses/<name>.txt", whose prefixed bitmaps were
                // deleted. Matching address entries are removed later.
                var oldStatusFiles = new List<string>();
                // Description paths whose prefixed archive was deleted while the unprefixed
                // description exists. They are added as address entries when missing.
                var newNonExistingStatusFiles = new List<string>();

                if (Directory.Exists(statusesFolder))
                {
                    // Files owned by this scheme start with its GUID followed by a hyphen.
                    string thisSchemeStatusPrefix = shellProvider.SchemeGuid + "-";

                    var statusFiles = Directory.GetFiles(statusesFolder, "*.bmp");

                    for (int sn = 0; sn < statusFiles.Length; sn++)
                    {
                        var statusFile = statusFiles[sn];

                        var statusFileName = Path.GetFileName(statusFile);

                        // Remove keeps only the characters before the prefix's hyphen. When they
                        // parse as a GUID, the file carries some scheme's prefix (this one or
                        // another) and this loop leaves it alone, so only unprefixed bitmaps, or
                        // names no longer than the prefix, are deleted here.
                        if (statusFileName.Length > thisSchemeStatusPrefix.Length && Guid.TryParse(statusFileName.Remove(thisSchemeStatusPrefix.Length - 1), out _))
                            continue;

                        // An unprefixed bitmap's description sits beside it under the same name
                        // with a .txt extension, and it is deleted first.
                        var descFile = Path.ChangeExtension(statusFile, "txt");

                        if (File.Exists(descFile))
                        {
                            try
                            {
                                File.Delete(descFile);

                                shellProvider.Logger.LogInfo("Status file deleted: " + descFile);
                            }
                            catch (UnauthorizedAccessException)
                            {
                                // Access denied is retried through UACOperations.Delete. Any other
                                // failure, or a failing retry, is logged and the loop carries on.
                                try
                                {
                                    UACOperations.Delete(new[] { descFile });

                                    shellProvider.Logger.LogInfo("Locked status file deleted: " + descFile);
                                }
                                catch (Exception ex)
                                {
                                    shellProvider.Logger.LogError("Failed to delete locked status file: " + descFile + ", error: " + ex.Message);
                                }
                            }
                            catch (Exception ex)
                            {
                                shellProvider.Logger.LogError("Failed to delete status file: " + descFile + ", error: " + ex.Message);
                            }
                        }

                        // The bitmap is deleted with the same fallback. Unlike the description, a
                        // successful delete of the bitmap is not logged.
                        try
                        {
                            File.Delete(statusFile);
                        }
                        catch (UnauthorizedAccessException)
                        {
                            try
                            {
                                UACOperations.Delete(new[] { statusFile });
                            }
                            catch (Exception ex)
                            {
                                shellProvider.Logger.LogError("Failed to delete locked status file: " + statusFile + ", error: " + ex.Message);
                            }
                        }
                        catch (Exception ex)
                        {
                            shellProvider.Logger.LogError("Failed to delete status file: " + statusFile + ", error: " + ex.Message);
                        }
                    }

                    // Bitmaps carrying this scheme's prefix. Each description path is remembered
                    // before the delete is tried, so it reaches the address cleanup whether or not
                    // the delete succeeds.
                    var oldSchemeStatusFiles = Directory.GetFiles(statusesFolder, thisSchemeStatusPrefix + "*.bmp");

                    for (int sn = 0; sn < oldSchemeStatusFiles.Length; sn++)
                    {
                        var statusFile = oldSchemeStatusFiles[sn];

                        // Strips the prefix and swaps the extension, so "<scheme>-Lamp.bmp" yields
                        // Lamp.txt in the same folder. Only that file name, behind "Statuses/",
                        // goes into the list.
                        var descFile = Path.Combine(Path.GetDirectoryName(statusFile), Path.ChangeExtension(Path.GetFileName(statusFile).Substring(thisSchemeStatusPrefix.Length), "txt"));

                        oldStatusFiles.Add("Statuses/" + Path.GetFileName(descFile));

                        try
                        {
                            File.Delete(statusFile);
                        }
                        catch (UnauthorizedAccessException)
                        {
                            try
                            {
                                UACOperations.Delete(new[] { statusFile });
                            }
                            catch (Exception ex)
                            {
                                shellProvider.Logger.LogError("Failed to delete locked status file: " + statusFile + ", error: " + ex.Message);
                            }
                        }
                        catch (Exception ex)
                        {
                            shellProvider.Logger.LogError("Failed to delete status file: " + statusFile + ", error: " + ex.Message);
                        }
                    }

                    // Every archive, prefixed or not, has its .bin entries unpacked into the
                    // Statuses folder.
                    var pluginFiles = Directory.GetFiles(statusesFolder, "*.zip");

                    for (int sn = 0; sn < pluginFiles.Length; sn++)
                    {
                        var pluginFile = pluginFiles[sn];

                        try
                        {
                            int entriesFailedExtractedNumber = 0;

                            DateTime creationTime = File.GetCreationTime(pluginFile);

                            // Entry names are decoded with code page 866. Only entries whose
                            // extension is .bin, compared case-insensitively, are extracted; other
                            // entries stay in the archive.
                            using (var zip = ZipFile.Read(pluginFile, new ReadOptions() { Encoding = Encoding.GetEncoding(866) }))
                                foreach (var entry in zip.Where(e => string.Compare(Path.GetExtension(e.FileName), ".bin", true) == 0))
                                {
                                    var extractedFile = Path.Combine(statusesFolder, entry.FileName);

                                    try
                                    {
                                        entry.Extract(statusesFolder, ExtractExistingFileAction.OverwriteSilently);

                                        // Each extracted file takes the archive's creation time
                                        // rather than the moment of extraction.
                                        File.SetCreationTime(extractedFile, creationTime);

                                        shellProvider.Logger.LogInfo("Attached report file extracted: " + extractedFile);
                                    }
                                    catch (UnauthorizedAccessException)
                                    {
                                        // Access denied leaves this archive's loop at once, so the
                                        // outer handler can retry the whole archive elevated.
                                        // Other errors only count as failed entries.
                                        throw;
                                    }
                                    catch (Exception ex)
                                    {
                                        shellProvider.Logger.LogError("Failed to extract file: " + extractedFile + ", error: " + ex.Message);

                                        entriesFailedExtractedNumber++;
                                    }
                                }

                            // The archive is deleted only when every .bin entry extracted. With
                            // any failure it stays on disk and is processed again at the next
                            // initialization.
                            if (entriesFailedExtractedNumber == 0)
                            {
                                try
                                {
                                    File.Delete(pluginFile);
                                }
                                catch (UnauthorizedAccessException)
                                {
                                    try
                                    {
                                        UACOperations.Delete(new[] { pluginFile });
                                    }
                                    catch (Exception ex)
                                    {
                                        shellProvider.Logger.LogError("Failed to delete locked status file: " + pluginFile + ", error: " + ex.Message);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    shellProvider.Logger.LogError("Failed to delete status file: " + pluginFile + ", error: " + ex.Message);
                                }
                            }
                        }
                        catch (UnauthorizedAccessException)
                        {
                            try
                            {
                                // Elevated extraction of the whole archive through UACOperations.
                                // The archive is not deleted on this path.
                                UACOperations.Extract(UACOperationType.UnzipElevated, pluginFile, statusesFolder);

                                shellProvider.Logger.LogInfo("Attached report files extracted: " + pluginFile);
                            }
                            catch (Exception ex)
                            {
                                shellProvider.Logger.LogError("Attached report files extracted: " + pluginFile + ", error: " + ex.Message);
                            }
                        }
                        catch (Exception ex)
                        {
                            shellProvider.Logger.LogError("Failed to extract attached report files: " + pluginFile + ", error: " + ex.Message);
                        }
                    }

                    // Listed after the extraction pass, so it holds only this scheme's archives
                    // that the pass left on disk. Each of them is deleted.
                    var oldSchemePluginFiles = Directory.GetFiles(statusesFolder, thisSchemeStatusPrefix + "*.zip");

                    for (int sn = 0; sn < oldSchemePluginFiles.Length; sn++)
                    {
                        var pluginFile = oldSchemePluginFiles[sn];

                        var descFile = Path.Combine(Path.GetDirectoryName(pluginFile), Path.ChangeExtension(Path.GetFileName(pluginFile).Substring(thisSchemeStatusPrefix.Length), "txt"));

                        // The address entry is queued only when the matching unprefixed
                        // description exists. For example, "<scheme>-Lamp.zip" checks the folder
                        // for Lamp.txt.
                        if (File.Exists(descFile))
                            newNonExistingStatusFiles.Add("Statuses/" + Path.GetFileName(descFile));

                        try
                        {
                            File.Delete(pluginFile);
                        }
                        catch (UnauthorizedAccessException)
                        {
                            try
                            {
                                UACOperations.Delete(new[] { pluginFile });
                            }
                            catch (Exception ex)
                            {
                                shellProvider.Logger.LogError("Failed to delete locked status file: " + pluginFile + ", error: " + ex.Message);
                            }
                        }
                        catch (Exception ex)
                        {
                            shellProvider.Logger.LogError("Failed to delete status file: " + pluginFile + ", error: " + ex.Message);
                        }
                    }
                }

                // With nothing remembered there is no address setting to change, and the settings
                // are not even read.
                if (!oldStatusFiles.Any() && !newNonExistingStatusFiles.Any())
                    break;

                // The module's common settings. If they are missing, or the first item is not a
                // ModComSettings, the remembered changes are dropped.
                var mySettings = shellProvider.GetMySettings(SettingsType.ModCom, ElementType.Module, Guid.Empty, InheritType.None);

                if ((mySettings == null) || (mySettings.Length < 1))
                    break;

                var modComSettings = mySettings[0] as ModComSettings;

                if (modComSettings == null)
                    break;

                var addrSettings = modComSettings.addrSettings;

                bool needSetMySettings = false;

                // Walks backward so that RemoveAt does not shift entries not yet visited. Matching
                // against Aga2Location ignores case.
                for (int addrIndex = addrSettings.Count - 1; addrIndex >= 0; addrIndex--)
                    if (oldStatusFiles.Any(e => string.Compare(e, addrSettings[addrIndex].Aga2Location, true) == 0))
                    {
                        addrSettings.RemoveAt(addrIndex);

                        needSetMySettings = true;
                    }

                // Adds one AddrSettings for each queued path that is not already present, compared
                // case-insensitively.
                foreach (var newNonExistingStatusFile in newNonExistingStatusFiles.Where(e => addrSettings.Select(f => f.Aga2Location).All(l => string.Compare(e, l, true) != 0)))
                {
                    addrSettings.Add(new AddrSettings(newNonExistingStatusFile));

                    needSetMySettings = true;
                }

                // Settings are written back only when an entry was removed or added.
                if (needSetMySettings)
                    shellProvider.SetMySettings(mySettings, SettingsType.ModCom, ElementType.Module, Guid.Empty);

                break;
            }
        }

        /// <summary>
        /// Explicit interface member that does nothing with the server log it receives.
        /// </summary>
        void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shellProvider, GarraTix.ServerLog serverLog, HostSetting hostSetting, Guid schemeGuid)
        { }

        /// <summary>
        /// Replaces the stage image cache with an empty one, so GetImageForStages composes every
        /// strip again. The old images are not disposed here.
        /// </summary>
        public void InitNewCacheImages()
        {
            statusImageCache = new Dictionary<DevSwitchPrmStatusInfo, Image>();
        }

        /// <summary>
        /// Returns the pages the shell shows for a settings kind and element, or null when this
        /// module offers none. The shell given here is stored in the shellProvider field when that
        /// field is empty; GetMapFrame and worker_DoWork read the field.
        /// </summary>
        public GarraTix.ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor baseShellProvider, SettingsType type, ElementType element, GarraTix.ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object devComSettingsObject)
        {
            if (shellProvider == null)
                shellProvider = baseShellProvider;

            switch (type)
            {
                // This guarded case must stay ahead of the plain CommonSettings case below.
                // Module-level common settings get the ModCom pages, and every other element falls
                // to the group pages.
                case SettingsType.CommonSettings when element == ElementType.Module:
                case SettingsType.ModCom:
                    switch (element)
                    {
                        case ElementType.Module:
                            // Module pages in display order. The three type sheets differ by
                            // elementType and by SettingsGroupIndex, which the GeoFence sheet
                            // leaves at its default.
                            return new GarraTix.ModuleControl[]
                            {
                                new DeviceDataHandlerModComOptComputingSheet(),
                                new DeviceDataHandlerModComOptTypesSheet() { elementType = ElementType.GeoFence },
                                new DeviceDataHandlerModComABaseSheet(),
                                new DeviceDataHandlerModComOptTypesSheet() { elementType = ElementType.Device, SettingsGroupIndex = 3 },
                                new DeviceDataHandlerModComOptAreaPrmsSheet(),
                                new DeviceDataHandlerModComOptAreaFormatPrmsSheet(),
                                new DeviceDataHandlerModComOptTypesSheet() { elementType = ElementType.Implement, SettingsGroupIndex = 6 },
                            };

                        case ElementType.Device: return new GarraTix.ModuleControl[] { new DeviceDataHandlerElmDevComSheet() };

                        case ElementType.GeoFence: return new GarraTix.ModuleControl[] { new DeviceDataHandlerElmGFComSheet() };

                        case ElementType.Task: return new GarraTix.ModuleControl[] { new ElmTaskComSheet() { ZennoDor = baseShellProvider } };
                    }
                    // A ModCom request for any other element ends with null.
                    break;

                // the elements form asks a node's group pages as CommonSettings/IndividualSettings (as GetSettingsObject answers them)
                case SettingsType.CommonSettings:
                case SettingsType.GrpCom:
                    switch (element)
                    {
                        case ElementType.Device:
                            // One synchronizer instance is handed to both the designer panel and
                            // the parameter sheet, so both are tied to this handler.
                            var sync = new DeviceDataHandlerSynchronizer(this);

                            var designerPanel = new DesignerPanel()
                            {
                                Synchronizer = sync,
                                Shell = baseShellProvider,
                                LoadContext = loadContext
                            };

                            var grpComOptPrmsPropsSheet = new DeviceDataHandlerGrpComOptPrmsPropsSheet()
                            {
                                Synchronizer = sync,
                                ShellHost = baseShellProvider,
                                Translations = exprDesc,
                                LoadContext = loadContext
                            };

                            // The status collections are passed as they are now. Before
                            // updateStatusImages has run they are still null.
                            grpComOptPrmsPropsSheet.ApplyImageCollections(smallStatusImages, mediumStatusImages);

                            designerPanel.SetSmallImages(smallStatusImages);

                            return new GarraTix.ModuleControl[]
                            {
                                designerPanel,
                                grpComOptPrmsPropsSheet,
                                new DeviceDataHandlerGrpComOptOnlineSheet(),
                                new RoutesListControl() { Shell = baseShellProvider },
                                new DeviceDataHandlerGrpComOptCorrByPrmsSheet(),
                                new TaskEditor() { ZennoDor = baseShellProvider },
                                new DeviceDataHandlerGrpComOptStagesCaptionSheet()
                            };

                        case ElementType.GeoFence:
                            // The GeoFence and Implement pages need modComSettingsObject to be an
                            // IAutoGRAPHSettings array whose first item is a ModComSettings.
                            // Anything else throws on the cast or the index.
                            return new GarraTix.ModuleControl[]
                            {
                                new DeviceDataHandlerGrpComOptGFFixingSheet(),
                                new DeviceDataHandlerGrpComOptGFPropsSheet() { GfTypeDescriptions = ((ModComSettings)((IAutoGRAPHSettings[])modComSettingsObject)[0]).types },
                                new DeviceDataHandlerGrpComOptGFControlSheet(),
                                new DeviceDataHandlerGrpComOptGFStyleSheet()
                            };

                        case ElementType.Implement:
                            return new GarraTix.ModuleControl[]
                            {
                                new DeviceDataHandlerGrpComOptImplTypesSheet() { TypeDescriptions = ((ModComSettings)((IAutoGRAPHSettings[])modComSettingsObject)[0]).implementTypes },
                                new DeviceDataHandlerGrpComOptImplControlSheet()
                            };

                        case ElementType.Task: return new GarraTix.ModuleControl[] { new GrpComOptTaskBeginning() { ZennoDor = baseShellProvider }, new GrpComOptTaskEnding() { ZennoDor = baseShellProvider }, new GrpComOptTaskViolations() { Shell = baseShellProvider } };
                    }
                    break;

                // Individual settings have pages only for devices. Other elements fall through to
                // null.
                case SettingsType.IndividualSettings:
                case SettingsType.Ind:
                    switch (element)
                    {
                        case ElementType.Device:
                            return new GarraTix.ModuleControl[]
                            {
                                new DeviceDataHandlerGrpIndOptFiltrationSheet(),
                                new DeviceDataHandlerGrpIndOptGeoFencesSheet(),
                                new DeviceDataHandlerGrpIndOptCorrectionSheet(),
                                new DeviceDataHandlerGrpIndOptTracksSheet(baseShellProvider)
                            };
                    }
                    break;
            }

            return null;
        }

        /// <summary>
        /// Hands out the collections built by updateStatusImages. It returns null before that, and
        /// for any other size.
        /// </summary>
        public object GetStatusImages(GarraTix.UI.IZennoDor shellProvider, ImagesSize imagesSize)
        {
            switch (imagesSize)
            {
                case ImagesSize.Small: return smallStatusImages;
                case ImagesSize.Medium: return mediumStatusImages;
                case ImagesSize.Large: return largeStatusImages;
            }

            return null;
        }

        /// <summary>
        /// Starts a run only when the worker is idle. Unlike refreshOnlineParams, it neither
        /// records flags nor cancels a busy run.
        /// </summary>
        public void RefreshOnlineParams(GarraTix.UI.IZennoDor shellProvider)
        {
            if (!onlineWorker.IsBusy)
                refreshOnlineParams(shellProvider, true);
        }

        #endregion Открытые методы

        #region Общие методы

        /// <summary>
        /// Builds the online info map for the device nodes that GetElementNodes returns, skipping
        /// group nodes. State from the old map is reused when the device keeps its serial number.
        /// </summary>
        public static Dictionary<Guid, HandlerOnlineInfo> createHandlerOnlineInfoDict(IZennoDor shellProvider, Dictionary<Guid, HandlerOnlineInfo> oldHandlerOnlineInfoDict)
        {
            var groupOrElementInfos = shellProvider.GetElementNodes(ElementType.Device, Guid.Empty, true);

            var newHandlerOnlineInfoDict = new Dictionary<Guid, HandlerOnlineInfo>();

            foreach (var dev in groupOrElementInfos.Where(e => e.Type == GroupNodeType.Device))
            {
                // A device with no serial number counts as 0.
                int serialNo = shellProvider.GetSerialNumber(dev.GUID) ?? 0;

                var oldHandlerOnlineInfo = getHandlerOnlineInfo(oldHandlerOnlineInfoDict, dev.GUID);

                // A copy of the old entry is kept only when the serial numbers agree; a changed or
                // new device starts from a fresh HandlerOnlineInfo. For example, an old entry with
                // serial 5 for a device that now reports 7 loses its earlier online data.
                oldHandlerOnlineInfo = oldHandlerOnlineInfo != null && oldHandlerOnlineInfo.serialNo == serialNo ? new HandlerOnlineInfo(oldHandlerOnlineInfo) : new HandlerOnlineInfo(dev.GUID, serialNo);

                // Dictionary.Add throws if the same device GUID appears twice among the nodes.
                newHandlerOnlineInfoDict.Add(dev.GUID, oldHandlerOnlineInfo);
            }

            return newHandlerOnlineInfoDict;
        }

        /// <summary>
        /// After the base handling, a source change asks for a refresh without new flags. An idle
        /// worker starts with whatever flags are pending; a busy one is cancelled and restarted
        /// when it completes.
        /// </summary>
        public override void InvalidSources(IZennoDor shellProvider, SourceChangeType changeType, Guid senderGuid)
        {
            base.InvalidSources(shellProvider, changeType, senderGuid);

            refreshOnlineParams(shellProvider, false);
        }

        /// <summary>
        /// Rebuilds the three status collections at the device module's image sizes. Old
        /// collections, sizes and folder are passed only when previous settings exist and a build
        /// already happened; otherwise they are null and Size.Empty.
        /// </summary>
        internal void updateStatusImages(IZennoDor shellProvider, ModComSettings prevModComSettings)
        {
            var uiShellProvider = (GarraTix.UI.IZennoDor)shellProvider;

            var moduleImages = uiShellProvider.GetModuleImages(ElementType.Device);

            // Without device module images there are no target sizes, and nothing is built.
            if (moduleImages == null)
                return;

            string oldStatusesFolder = null;

            ImageCollection oldSmallImages = null;
            ImageCollection oldMediumImages = null;
            ImageCollection oldLargeImages = null;

            Size oldSmallSize = Size.Empty;
            Size oldMediumSize = Size.Empty;
            Size oldLargeSize = Size.Empty;

            if ((prevModComSettings != null) && imageCollectionsUpdated)
            {
                oldStatusesFolder = statusesFolder;

                oldSmallImages = smallStatusImages;
                oldMediumImages = mediumStatusImages;
                oldLargeImages = largeStatusImages;

                if (oldSmallImages != null)
                    oldSmallSize = oldSmallImages.ImageSize;

                if (oldMediumImages != null)
                    oldMediumSize = oldMediumImages.ImageSize;

                if (oldLargeImages != null)
                    oldLargeSize = oldLargeImages.ImageSize;
            }

            // Indexes 0, 1 and 2 of the module images give the small, medium and large sizes. The
            // new collections come back through the ref arguments.
            uiShellProvider.updateImageCollections(statusesFolder, oldStatusesFolder,
                moduleImages[0].ImageSize, oldSmallSize, ref smallStatusImages, oldSmallImages,
                moduleImages[1].ImageSize, oldMediumSize, ref mediumStatusImages, oldMediumImages,
                moduleImages[2].ImageSize, oldLargeSize, ref largeStatusImages, oldLargeImages,
                null, false);

            imageCollectionsUpdated = true;
        }

        /// <summary>
        /// Rebuilds the status images when the module's own settings, or any ModFil settings,
        /// change. The change flags are then passed on for a refresh.
        /// </summary>
        public override void FireChanges(IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            // the host announces the module's own settings at its load as commonSettings (035 GlobalSettingsConstructor)
            if (((element == ElementType.Module) && (types.HasFlag(SettingsType.ModCom) || types.HasFlag(SettingsType.commonSettings))) || types.HasFlag(SettingsType.ModFil))
            {
                var prevSettings = previousSettings.getMyPrevSettings(SettingsType.ModCom, ElementType.Module, Guid.Empty, InheritType.None);

                // Previous ModCom settings, or null when none were recorded. Null makes
                // updateStatusImages build without old collections.
                var prevModComSettings = (prevSettings != null) && (prevSettings.Length >= 1) ? prevSettings[0] as ModComSettings : null;

                updateStatusImages(shellProvider, prevModComSettings);
            }

            // Flags are recorded and a refresh requested only when the base fireChanges returns
            // true.
            if (base.fireChanges(shellProvider, types, element, previousSettings, senderGuid))
                refreshOnlineParams(shellProvider, false, types, element);
        }

        /// <summary>
        /// Publishes a session's online map as the current one and announces a PrmProps source
        /// change on the shell. It is called from the progress and completion handlers.
        /// </summary>
        private void applyOnlineParams(DeviceSession session)
        {
            handlerOnlineInfoDict = session.OnlineHandlers;

            session.Shell.DeviceDataHandler.InvalidSources(SourceChangeType.PrmProps, session.Shell.Guid);
        }

        /// <summary>
        /// Records the change flags for the element. It then either starts a run when the worker is
        /// idle, or cancels the busy run so the completion handler restarts it with everything
        /// gathered.
        /// </summary>
        private void refreshOnlineParams(IZennoDor shellProvider, bool accumulatePerformation, SettingsType refreshOnlineParamsT = SettingsType.None, ElementType refreshOnlineParamsElement = ElementType.Module)
        {
            // Device flags go to pendingGroupChanges, GeoFence to pendingDeviceChanges, RouteGroup
            // to pendingIndicatorChanges and Implement to pendingTaskChanges. Flags for other
            // elements are not kept.
            switch (refreshOnlineParamsElement)
            {
                case ElementType.Module: pendingModuleChanges |= refreshOnlineParamsT; break;
                case ElementType.Device: pendingGroupChanges |= refreshOnlineParamsT; break;
                case ElementType.GeoFence: pendingDeviceChanges |= refreshOnlineParamsT; break;
                case ElementType.RouteGroup: pendingIndicatorChanges |= refreshOnlineParamsT; break;
                case ElementType.Implement: pendingTaskChanges |= refreshOnlineParamsT; break;
            }

            if (!onlineWorker.IsBusy)
            {
                // shellSettingsComes is true for an explicit request or when any listed flag is
                // pending. For example, a GrpCom change on a Device sets pendingGroupChanges and
                // makes it true, while a change carrying only flags absent from this list leaves
                // it false.
                startRefreshOnlineParams(shellProvider,
                    accumulatePerformation
                 || pendingModuleChanges.HasFlag(SettingsType.ModCom)
                 || pendingModuleChanges.HasFlag(SettingsType.ModFil)
                 || pendingGroupChanges.HasFlag(SettingsType.ModCom)
                 || pendingGroupChanges.HasFlag(SettingsType.GrpCom)
                 || pendingGroupChanges.HasFlag(SettingsType.Ind)
                 || pendingGroupChanges.HasFlag(SettingsType.IndFil)
                 || pendingGroupChanges.HasFlag(SettingsType.GrpFil)
                 || pendingDeviceChanges.HasFlag(SettingsType.GrpCom)
                 || pendingDeviceChanges.HasFlag(SettingsType.GrpFil)
                 || pendingDeviceChanges.HasFlag(SettingsType.GrpProps)
                 || pendingDeviceChanges.HasFlag(SettingsType.GrpImg)
                 || pendingDeviceChanges.HasFlag(SettingsType.GrpStyle)
                 || pendingIndicatorChanges.HasFlag(SettingsType.GrpCom)
                 || pendingIndicatorChanges.HasFlag(SettingsType.GrpFil)
                 || pendingIndicatorChanges.HasFlag(SettingsType.GrpProps)
                 || pendingIndicatorChanges.HasFlag(SettingsType.GrpImg)
                 || pendingIndicatorChanges.HasFlag(SettingsType.GrpStyle)
                 || pendingTaskChanges.HasFlag(SettingsType.GrpCom)
                 || pendingTaskChanges.HasFlag(SettingsType.GrpFil)
                 || pendingTaskChanges.HasFlag(SettingsType.GrpProps)
                 || pendingTaskChanges.HasFlag(SettingsType.GrpImg)
                 || pendingTaskChanges.HasFlag(SettingsType.GrpStyle));

                // Cleared only after the start, because startRefreshOnlineParams still reads
                // pendingGroupChanges for GrpList and GrpProps.
                pendingModuleChanges = pendingGroupChanges = pendingDeviceChanges = pendingIndicatorChanges = pendingTaskChanges = SettingsType.None;

                return;
            }

            // While the worker is busy, the flags stay pending. The cancelled run ends in
            // worker_RunWorkerCompleted, which sees cancelRequested and starts again.
            cancelRequested = true;

            onlineWorker.CancelAsync();
        }

        /// <summary>
        /// Starts one background run over the current online map and shows its state in the shell's
        /// online panel.
        /// </summary>
        private void startRefreshOnlineParams(IZennoDor baseShellProvider, bool shellSettingsComes)
        {
            // Cleared first, so that only a cancel requested during this new run triggers a
            // restart.
            cancelRequested = false;

            if (isClosing)
                return;

            // A changed device list or changed device properties rebuild the map before the run.
            // Data is kept for devices whose serial number is unchanged.
            if (pendingGroupChanges.HasFlag(SettingsType.GrpList) || pendingGroupChanges.HasFlag(SettingsType.GrpProps))
            {
                handlerOnlineInfoDict = createHandlerOnlineInfoDict(baseShellProvider, handlerOnlineInfoDict);

                baseShellProvider.DeviceDataHandler.InvalidSources(SourceChangeType.PrmProps, baseShellProvider.Guid);
            }

            // An empty map starts no worker. This also keeps worker_DoWork from building a
            // partitioner with a range size of zero, which Partitioner.Create rejects.
            if (handlerOnlineInfoDict.Count > 0)
            {
                // Expects the module's ModCom settings to exist with a ModComSettings first. Its
                // checkForMutualMotion value travels with the session.
                var modComSettings = (ModComSettings)baseShellProvider.GetMySettings(SettingsType.ModCom, ElementType.Module, Guid.Empty, InheritType.None)[0];

                onlineWorker.RunWorkerAsync(new DeviceSession(baseShellProvider, handlerOnlineInfoDict, shellSettingsComes, modComSettings.checkForMutualMotion));
            }

            var uiShellProvider = (GarraTix.UI.IZennoDor)baseShellProvider;

            // The worker is busy here only when a run has just started. Otherwise the panel shows
            // str_NoDevices, hides, and resets its position.
            if (onlineWorker.IsBusy)
            {
                uiShellProvider.SetOnlineText(str_Processing, null);

                uiShellProvider.SetOnlineVisible(true);

                return;
            }

            uiShellProvider.SetOnlineText(str_NoDevices, null);

            uiShellProvider.SetOnlineVisible(false);

            uiShellProvider.SetOnlinePosition(0);
        }

        public override DevPrmInfo[] GetTechControlPrms(IZennoDor shellProvider, Guid guid)
        {
            var devComSettings = shellProvider.GetMySettings(SettingsType.GrpCom, ElementType.Device, guid, InheritType.None);

            if ((devComSettings == null) || (devComSettings.Length < 2))
                return new DevPrmInfo[0];

            return DeviceDataHandler.getTechControlPrms(((CalcPrmsSettings)devComSettings[0]), GlobalSettings.CommonFields.str_Months, GlobalSettings.CommonFields.str_Hours);
        }

        #endregion Общие методы

        #region Частные методы

        #region Методы сниммания событий

        /// <summary>
        /// Computes fresh online info for every handler in the session in ranges of at most 25
        /// devices, either in parallel or one range after another as the module settings choose.
        /// Progress is reported as it goes, and the finished session, with averages per data
        /// format, becomes the result.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            var worker = (GarraTix.UI.BackgroundWorkerWithToken)sender;

            var request = (DeviceSession)e.Argument;

            // Counters shared by all ranges. The parallel branch touches them only under the lock.
            int lastReportedPercent = 0;

            int processedCount = 0;

            int totalCount = request.OnlineHandlers.Count;

            int lastReportTicks = Environment.TickCount;

            // The MCHP data arrays are fetched once, only when request.IsEnabled is set, and used
            // by all ranges.
            var mchpDataArrays = request.IsEnabled ? request.Shell.DeviceDataHandler.GetMCHPDataArrays(ImagesSize.Small, ImagesSize.Small, worker.CancellationToken) : null;

            var dataArraysByGuid = mchpDataArrays != null ? mchpDataArrays.Item1 : null;

            var slaveSourcesByGuid = mchpDataArrays != null ? mchpDataArrays.Item2 : null;

            // Read through the shellProvider field, not from the session.
            var modComSettings = (ModComSettings)shellProvider.GetMySettings(SettingsType.ModCom, ElementType.Module, Guid.Empty, InheritType.None)[0];

            int executionTime = Environment.TickCount;

            // Aims for about one range per processor, capped at 25 handlers. For example, 100
            // handlers on 8 processors give ceil(12.5) = 13, so the ranges run 0-13, 13-26 and so
            // on up to 91-100, while 1000 handlers give 125, capped to 25, so 40 ranges.
            int rangeSize = (int)Math.Min(Math.Ceiling(request.OnlineHandlers.Count / (double)Environment.ProcessorCount), 25d);

            var partitioner = Partitioner.Create(0, request.OnlineHandlers.Count, rangeSize);

            if (modComSettings.multithreadedOnlineInfo)
            {
                // Leaves one processor free but never drops below one. For example, 8 processors
                // run at most 7 ranges at once.
                Parallel.ForEach(partitioner, new ParallelOptions() { MaxDegreeOfParallelism = Math.Max(1, Environment.ProcessorCount - 1) }, (range, loopState) =>
                {
                    // Each range creates and disposes its own aga2 object.
                    using (var aga2Obj = request.Shell.CreateAga2Obj(true))
                    {
                        int count = range.Item2 - range.Item1;

                        var requests = new GetOnlineInfoRequest[count];

                        int requestIndex = 0;

                        Dictionary<Guid, DataArrays> dataArraysCopy = null;

                        // Each parallel range gets its own copies of the data arrays, made with
                        // DataArrays.copy, so ranges running at the same time do not hand the same
                        // DataArrays instances to GetOnlineInfo. The slave source map is still
                        // shared.
                        if (dataArraysByGuid != null)
                        {
                            dataArraysCopy = new Dictionary<Guid, DataArrays>(dataArraysByGuid.Count);

                            foreach (var kvp in dataArraysByGuid)
                            {
                                var arraysCopy = new DataArrays();

                                DataArrays.copy(kvp.Value, arraysCopy);

                                dataArraysCopy.Add(kvp.Key, arraysCopy);
                            }
                        }

                        // Skip and Take pick this range's handlers in the dictionary's enumeration
                        // order. That order is the same in both passes because the map's keys do
                        // not change in between.
                        foreach (var kvp in request.OnlineHandlers.Skip(range.Item1).Take(count))
                            requests[requestIndex++] = new GetOnlineInfoRequest(kvp.Key, aga2Obj, kvp.Value.onlineInfoArray, dataArraysCopy, slaveSourcesByGuid);

                        // No cancellation token is passed, so a cancel takes effect only between
                        // ranges. IsConnected is passed by reference.
                        var onlineInfos = request.Shell.DeviceDataHandler.GetOnlineInfo(requests, request.IsPrimary, ref request.IsConnected, null, default(CancellationToken), false);

                        foreach (var kvp in request.OnlineHandlers.Skip(range.Item1).Take(count))
                        {
                            List<OnlineInfo> onlineInfoList;

                            onlineInfos.TryGetValue(kvp.Key, out onlineInfoList);

                            // A handler missing from the answer, or given an empty list, gets null
                            // online info.
                            kvp.Value.onlineInfoArray = onlineInfoList == null || !onlineInfoList.Any() ? null : onlineInfoList.ToArray();
                        }

                        // Locks on the worker so that the counters and report timing are updated
                        // by one range at a time.
                        lock (worker)
                        {
                            processedCount += count;

                            int percent = 100 * ++processedCount / totalCount;

                            // A connection report fires at most every 3000 ms and clears
                            // IsConnected, so the next one waits for it to be true again. The
                            // TickCount difference stays correct across the counter's wraparound.
                            bool needReport = request.IsConnected && Environment.TickCount - lastReportTicks > 3000;

                            if (needReport)
                            {
                                request.IsConnected = false;

                                lastReportTicks = Environment.TickCount;
                            }

                            // Progress is reported when the percentage moved or a connection
                            // report is due. The context carries whether the handler should
                            // publish the data.
                            if ((lastReportedPercent != percent) | needReport)
                            {
                                lastReportedPercent = percent;

                                worker.ReportProgress(percent, new ConnectionContext(request, needReport));
                            }
                        }

                        // Stop keeps new ranges from starting, while ranges already running
                        // finish.
                        if (worker.CancellationToken.IsCancellationRequested)
                            loopState.Stop();
                    }
                });
            }
            else
            {
                // Sequential mode uses one aga2 object for all ranges and passes the original data
                // arrays.
                using (var aga2Obj = request.Shell.CreateAga2Obj(true))
                {
                    foreach (var range in partitioner.GetDynamicPartitions())
                    {
                        int count = range.Item2 - range.Item1;

                        var requests = new GetOnlineInfoRequest[count];

                        int requestIndex = 0;

                        foreach (var kvp in request.OnlineHandlers.Skip(range.Item1).Take(count))
                            requests[requestIndex++] = new GetOnlineInfoRequest(kvp.Key, aga2Obj, kvp.Value.onlineInfoArray, dataArraysByGuid, slaveSourcesByGuid);

                        var onlineInfos = request.Shell.DeviceDataHandler.GetOnlineInfo(requests, request.IsPrimary, ref request.IsConnected, null, default(CancellationToken), false);

                        foreach (var kvp in request.OnlineHandlers.Skip(range.Item1).Take(count))
                        {
                            List<OnlineInfo> onlineInfoList;

                            onlineInfos.TryGetValue(kvp.Key, out onlineInfoList);

                            kvp.Value.onlineInfoArray = onlineInfoList == null || !onlineInfoList.Any() ? null : onlineInfoList.ToArray();
                        }

                        processedCount += count;

                        int percent = 100 * ++processedCount / totalCount;

                        bool needReport = request.IsConnected && Environment.TickCount - lastReportTicks > 3000;

                        if (needReport)
                        {
                            request.IsConnected = false;

                            lastReportTicks = Environment.TickCount;
                        }

                        if ((lastReportedPercent != percent) | needReport)
                        {
                            lastReportedPercent = percent;

                            worker.ReportProgress(percent, new ConnectionContext(request, needReport));
                        }

                        // Checked after each range, so a cancel waits for the current range to
                        // finish.
                        if (worker.CancellationToken.IsCancellationRequested)
                            break;
                    }
                }
            }

            // Elapsed milliseconds, for the debug log.
            executionTime = Environment.TickCount - executionTime;

            GlobalSettings.LogDebug($"Online info refreshed, multithreaded: {modComSettings.multithreadedOnlineInfo}, execution time: {executionTime} ms.");

            // A cancel during Close marks the run cancelled, so the completion handler does
            // nothing. Any other cancel skips the averages and returns the session, and the
            // completion handler restarts the run when cancelRequested is set.
            if (worker.CancellationToken.IsCancellationRequested)
            {
                if (isClosing)
                    e.Cancel = true;
            }
            else
            {
                // Averages are taken over every Format12 online info of every handler. For
                // example, two infos with tracking times of 10 s and 20 s give a mean of 15 s,
                // stored with their count of 2 in PrimaryRange. Format16 infos fill SecondaryRange
                // the same way, and a format with no infos leaves its range unset.
                var primaryInfos = request.OnlineHandlers.Where(kvp => kvp.Value.onlineInfoArray != null).SelectMany(kvp => kvp.Value.onlineInfoArray.Where(o => o.binFormatType == BinFormatType.Format12));

                if (primaryInfos.Count() > 0)
                    request.PrimaryRange = new TimeRange(primaryInfos.Count(), TimeSpan.FromSeconds(primaryInfos.Average(o => o.finalFields.TrackingTime.TotalSeconds)), TimeSpan.FromSeconds(primaryInfos.Average(o => o.finalFields.CrdTrackingTime.TotalSeconds)));

                var secondaryInfos = request.OnlineHandlers.Where(kvp => kvp.Value.onlineInfoArray != null).SelectMany(kvp => kvp.Value.onlineInfoArray.Where(o => o.binFormatType == BinFormatType.Format16));

                if (secondaryInfos.Count() > 0)
                    request.SecondaryRange = new TimeRange(secondaryInfos.Count(), TimeSpan.FromSeconds(secondaryInfos.Average(o => o.finalFields.TrackingTime.TotalSeconds)), TimeSpan.FromSeconds(secondaryInfos.Average(o => o.finalFields.CrdTrackingTime.TotalSeconds)));
            }

            e.Result = request;
        }

        /// <summary>
        /// Moves the panel's progress position. For a connection report, it also publishes the
        /// partial online data.
        /// </summary>
        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            var userState = (ConnectionContext)e.UserState;

            ((GarraTix.UI.IZennoDor)userState.Session.Shell).SetOnlinePosition(e.ProgressPercentage);

            if (userState.IsActive)
                applyOnlineParams(userState.Session);
        }

        private void worker_ProgressChangedAlt(object sender, ProgressChangedEventArgs e)
        {
            var userState = (ConnectionContext)e.UserState;

            ((GarraTix.UI.IZennoDor)userState.Session.Shell).SetOnlinePosition(e.ProgressPercentage);

            if (userState.IsActive)
                applyOnlineParams(userState.Session);
        }

        /// <summary>
        /// Finishes a run. It restarts the run when new changes cancelled it; otherwise it
        /// publishes the data and writes a summary to the online panel.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Only a run cancelled during Close ends here.
            if (e.Cancelled)
                return;

            var result = (DeviceSession)e.Result;

            var baseShellProvider = result.Shell;

            var uiShellProvider = (GarraTix.UI.IZennoDor)baseShellProvider;

            // The restart passes result.IsPrimary as the first term, in place of the explicit
            // request flag, followed by the same pending flag list as refreshOnlineParams.
            if (cancelRequested)
            {
                startRefreshOnlineParams(baseShellProvider,
                    result.IsPrimary
                 || pendingModuleChanges.HasFlag(SettingsType.ModCom)
                 || pendingModuleChanges.HasFlag(SettingsType.ModFil)
                 || pendingGroupChanges.HasFlag(SettingsType.GrpCom)
                 || pendingGroupChanges.HasFlag(SettingsType.Ind)
                 || pendingGroupChanges.HasFlag(SettingsType.IndFil)
                 || pendingGroupChanges.HasFlag(SettingsType.GrpFil)
                 || pendingDeviceChanges.HasFlag(SettingsType.GrpCom)
                 || pendingDeviceChanges.HasFlag(SettingsType.GrpFil)
                 || pendingDeviceChanges.HasFlag(SettingsType.GrpProps)
                 || pendingDeviceChanges.HasFlag(SettingsType.GrpImg)
                 || pendingDeviceChanges.HasFlag(SettingsType.GrpStyle)
                 || pendingIndicatorChanges.HasFlag(SettingsType.GrpCom)
                 || pendingIndicatorChanges.HasFlag(SettingsType.GrpFil)
                 || pendingIndicatorChanges.HasFlag(SettingsType.GrpProps)
                 || pendingIndicatorChanges.HasFlag(SettingsType.GrpImg)
                 || pendingIndicatorChanges.HasFlag(SettingsType.GrpStyle)
                 || pendingTaskChanges.HasFlag(SettingsType.GrpCom)
                 || pendingTaskChanges.HasFlag(SettingsType.GrpFil)
                 || pendingTaskChanges.HasFlag(SettingsType.GrpProps)
                 || pendingTaskChanges.HasFlag(SettingsType.GrpImg)
                 || pendingTaskChanges.HasFlag(SettingsType.GrpStyle));

                return;
            }

            // When IsConnected is still set at the end, the session's data is published once more.
            if (result.IsConnected)
                applyOnlineParams(result);

            // Starts as null. Using += on a null string yields just the appended text, and with
            // neither range set the panel gets null details.
            string total = null;

            // Each block gives str_TotalSourcesNumber with the count, then str_MeanTrackingTime
            // and str_MeanCrdTrackingTime with their averages passed through formatDuration.
            if (result.PrimaryRange != null)
                total +=
                    string.Format(
                        "{0}: {1}" + Environment.NewLine +
                        "{2}: {3}" + Environment.NewLine +
                        "{4}: {5}" + Environment.NewLine,
                        str_TotalSourcesNumber, result.PrimaryRange.Id,
                        str_MeanTrackingTime, formatDuration(result.PrimaryRange.Start),
                        str_MeanCrdTrackingTime, formatDuration(result.PrimaryRange.End)
                    );

            if (result.SecondaryRange != null)
            {
                // Two extra line breaks separate the secondary block from the primary one.
                if (total != null)
                    total += Environment.NewLine + Environment.NewLine;

                total +=
                    string.Format(
                        "{0}: {1}" + Environment.NewLine +
                        "{2}: {3}" + Environment.NewLine +
                        "{4}: {5}" + Environment.NewLine,
                        str_TotalSourcesNumber, result.SecondaryRange.Id,
                        str_MeanTrackingTime, formatDuration(result.SecondaryRange.Start),
                        str_MeanCrdTrackingTime, formatDuration(result.SecondaryRange.End)
                    );
            }

            // The panel then hides, and its position resets to 0.
            uiShellProvider.SetOnlineText(str_Done, total);

            uiShellProvider.SetOnlineVisible(false);

            uiShellProvider.SetOnlinePosition(0);
        }

        #endregion Методы сниммания событий

        #endregion Частные методы

        #region Методы вывода изображений

        /// <summary>
        /// Snapshot of the shell's module image collections for five element kinds, used to find
        /// status icons by status type. Indexes 0, 1 and 2 are the small, medium and large
        /// collections. When the shell has no images for a kind, its fields stay null and the
        /// lookups skip statuses of that type.
        /// </summary>
        private class StatusImageSet
        {
            public Images deviceSmallImages;
            public Images deviceMediumImages;
            public Images deviceLargeImages;
            public Images groupSmallImages;
            public Images groupMediumImages;
            public Images groupLargeImages;
            public Images sharedSmallImages;
            public Images sharedMediumImages;
            public Images sharedLargeImages;
            public Images channelSmallImages;
            public Images channelMediumImages;
            public Images channelLargeImages;
            public Images tripSmallImages;
            public Images tripMediumImages;
            public Images tripLargeImages;

            public StatusImageSet(IZennoDor shellProvider)
            {
                var uiShellProvider = (GarraTix.UI.IZennoDor)shellProvider;

                var moduleImages = uiShellProvider.GetModuleImages(ElementType.Device);

                deviceSmallImages = moduleImages?[0].Images;
                deviceMediumImages = moduleImages?[1].Images;
                deviceLargeImages = moduleImages?[2].Images;

                // GeoFence images fill the group fields, RouteGroup the shared fields, Implement
                // the channel fields and Task the trip fields.
                moduleImages = uiShellProvider.GetModuleImages(ElementType.GeoFence);

                groupSmallImages = moduleImages?[0].Images;
                groupMediumImages = moduleImages?[1].Images;
                groupLargeImages = moduleImages?[2].Images;

                moduleImages = uiShellProvider.GetModuleImages(ElementType.RouteGroup);

                sharedSmallImages = moduleImages?[0].Images;
                sharedMediumImages = moduleImages?[1].Images;
                sharedLargeImages = moduleImages?[2].Images;

                moduleImages = uiShellProvider.GetModuleImages(ElementType.Implement);

                channelSmallImages = moduleImages?[0].Images;
                channelMediumImages = moduleImages?[1].Images;
                channelLargeImages = moduleImages?[2].Images;

                moduleImages = uiShellProvider.GetModuleImages(ElementType.Task);

                tripSmallImages = moduleImages?[0].Images;
                tripMediumImages = moduleImages?[1].Images;
                tripLargeImages = moduleImages?[2].Images;
            }
        }

        /// <summary>
        /// Factory overloads that build the GarraTix status and track status types from their
        /// parts.
        /// </summary>
        public override DevSwitchPrmStatusInfo CreateDevSwitchPrmStatusInfo(string description, int color, StatusesDefinedType statusType, Operator oper, double value, string imageName, int imageHue)
        {
            return new GarraTix.DevSwitchPrmStatusInfo(description, color, statusType, oper, value, imageName, imageHue);
        }

        public override DevSwitchPrmStatusInfo CreateDevSwitchPrmStatusInfo(string description, int color, StatusesDefinedType statusType, List<string> imageNames, List<int> imageHues)
        {
            return new GarraTix.DevSwitchPrmStatusInfo(description, color, statusType, imageNames, imageHues);
        }

        public override DevSwitchPrmStatusInfo CreateDevSwitchPrmStatusInfo(string description, int color, StatusesDefinedType statusType)
        {
            return new GarraTix.DevSwitchPrmStatusInfo(description, color, statusType);
        }

        public override TrackStatuses CreateTrackStatuses(bool onState, string description, Color color, string[] imageNames, Alignment2D imageAlignment, StatusPoint[] statuses, TimeSpan totalDuration, double totalDistance)
        {
            return new GarraTix.TrackStatuses(onState, description, color, imageNames, imageAlignment, statuses, totalDuration, totalDistance);
        }

        /// <summary>
        /// Resolves status icons for a list of parameter items, each either a single DevPrmInfo or
        /// a group whose devPrmInfoArray holds several. On statuses are resolved by status type
        /// through the image set; off statuses use the module's own collections.
        /// </summary>
        private void updateImagesCommon(DevPrmsGroupInfo[] devPrmsGroupInfos, StatusImageSet imageSet)
        {
            if (devPrmsGroupInfos == null)
                return;

            for (int groupIndex = 0; groupIndex < devPrmsGroupInfos.Length; groupIndex++)
            {
                var devPrmsGroupInfo = devPrmsGroupInfos[groupIndex];

                if (devPrmsGroupInfo is DevPrmInfo)
                {
                    var devPrmInfo = (DevPrmInfo)devPrmsGroupInfo;

                    if (devPrmInfo.onStatusesInfo != null)
                        updateImagesCommon(devPrmInfo.onStatusesInfo, imageSet);

                    if (devPrmInfo.offStatusInfo != null)
                        updateImagesCommon(devPrmInfo.offStatusInfo);
                }
                else
                {
                    var devPrmInfos = devPrmsGroupInfo.devPrmInfoArray;

                    for (int devPrmInfoIndex = 0; devPrmInfoIndex < devPrmInfos.Length; devPrmInfoIndex++)
                    {
                        var devPrmInfo = devPrmInfos[devPrmInfoIndex];

                        if (devPrmInfo.onStatusesInfo != null)
                            updateImagesCommon(devPrmInfo.onStatusesInfo, imageSet);

                        if (devPrmInfo.offStatusInfo != null)
                            updateImagesCommon(devPrmInfo.offStatusInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Same walk for chart parameter items, with DevPrmChartInfo as the single item type.
        /// </summary>
        private void updateImagesCommon(DevPrmsGroupChartInfo[] devPrmsGroupChartInfos, StatusImageSet imageSet)
        {
            if (devPrmsGroupChartInfos == null)
                return;

            for (int groupIndex = 0; groupIndex < devPrmsGroupChartInfos.Length; groupIndex++)
            {
                var devPrmsGroupInfo = devPrmsGroupChartInfos[groupIndex];

                if (devPrmsGroupInfo is DevPrmChartInfo)
                {
                    var devPrmInfo = (DevPrmChartInfo)devPrmsGroupInfo;

                    if (devPrmInfo.onStatusesInfo != null)
                        updateImagesCommon(devPrmInfo.onStatusesInfo, imageSet);

                    if (devPrmInfo.offStatusInfo != null)
                        updateImagesCommon(devPrmInfo.offStatusInfo);
                }
                else
                {
                    var devPrmInfos = devPrmsGroupInfo.devPrmInfoArray;

                    for (int devPrmInfoIndex = 0; devPrmInfoIndex < devPrmInfos.Length; devPrmInfoIndex++)
                    {
                        var devPrmInfo = devPrmInfos[devPrmInfoIndex];

                        if (devPrmInfo.onStatusesInfo != null)
                            updateImagesCommon(devPrmInfo.onStatusesInfo, imageSet);

                        if (devPrmInfo.offStatusInfo != null)
                            updateImagesCommon(devPrmInfo.offStatusInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Resolves statuses against the module's small and medium collections only, skipping
        /// statuses without image names. It needs the collections from updateStatusImages, since
        /// their Images are read directly.
        /// </summary>
        private void updateImagesCommon(DevSwitchPrmStatusInfo[] devSwitchPrmStatusInfos)
        {
            if (devSwitchPrmStatusInfos == null)
                return;

            for (int statusIndex = 0; statusIndex < devSwitchPrmStatusInfos.Length; statusIndex++)
            {
                var devSwitchPrmStatusInfo = devSwitchPrmStatusInfos[statusIndex];

                if (devSwitchPrmStatusInfo.imageNames != null)
                    updateImagesCommon(devSwitchPrmStatusInfo, smallStatusImages.Images, mediumStatusImages.Images);
            }
        }

        /// <summary>
        /// Chooses the element-kind collections for each status by its status type, with the
        /// module's own collections as the fallback. Statuses without image names are skipped.
        /// </summary>
        private void updateImagesCommon(DevSwitchPrmStatusInfo[] devSwitchPrmStatusInfos, StatusImageSet imageSet)
        {
            if (devSwitchPrmStatusInfos == null)
                return;

            for (int statusIndex = 0; statusIndex < devSwitchPrmStatusInfos.Length; statusIndex++)
            {
                var devSwitchPrmStatusInfo = devSwitchPrmStatusInfos[statusIndex];

                if (devSwitchPrmStatusInfo.imageNames == null)
                    continue;

                // SA2301_1 uses the Device images, SA2301_2 the GeoFence ones, TriangleFlags the
                // Implement ones, UserDefined the RouteGroup ones and AnxietyIndicator the Task
                // ones. Any other type goes straight to the module's collections.
                switch (devSwitchPrmStatusInfo.statusType)
                {
                    case StatusesDefinedType.SA2301_1: updateImagesCommon(devSwitchPrmStatusInfo, imageSet.deviceSmallImages, imageSet.deviceMediumImages, smallStatusImages.Images, mediumStatusImages.Images); break;
                    case StatusesDefinedType.SA2301_2: updateImagesCommon(devSwitchPrmStatusInfo, imageSet.groupSmallImages, imageSet.groupMediumImages, smallStatusImages.Images, mediumStatusImages.Images); break;
                    case StatusesDefinedType.TriangleFlags: updateImagesCommon(devSwitchPrmStatusInfo, imageSet.channelSmallImages, imageSet.channelMediumImages, smallStatusImages.Images, mediumStatusImages.Images); break;
                    case StatusesDefinedType.UserDefined: updateImagesCommon(devSwitchPrmStatusInfo, imageSet.sharedSmallImages, imageSet.sharedMediumImages, smallStatusImages.Images, mediumStatusImages.Images); break;
                    case StatusesDefinedType.AnxietyIndicator: updateImagesCommon(devSwitchPrmStatusInfo, imageSet.tripSmallImages, imageSet.tripMediumImages, smallStatusImages.Images, mediumStatusImages.Images); break;
                    default: updateImagesCommon(devSwitchPrmStatusInfo, smallStatusImages.Images, mediumStatusImages.Images); break;
                }
            }
        }

        /// <summary>
        /// Looks up each image name in the element-kind collections passed as iImages and bImages.
        /// A name found in both is appended, and both image arrays of the status are set to the
        /// images found so far. A name missing from either sends the status to the three-argument
        /// overload with the module collections. Nothing happens when either element-kind
        /// collection is null.
        /// </summary>
        private static void updateImagesCommon(DevSwitchPrmStatusInfo statusInfo, Images iImages, Images bImages, Images iImages2, Images bImages2)
        {
            if ((statusInfo == null) || (iImages == null) || (bImages == null))
                return;

            var smallImages = new List<Image>(statusInfo.imageNames.Length);

            var imageNames = statusInfo.imageNames;

            var largeImages = new List<Image>(statusInfo.imageNames.Length);

            for (int imageIndex = 0; imageIndex < imageNames.Length; imageIndex++)
            {
                var imageName = imageNames[imageIndex];

                Image sImg;
                Image bImg;

                iImages.TryGetValue(imageName, out sImg);

                bImages.TryGetValue(imageName, out bImg);

                if (bImg != null && sImg != null)
                {
                    smallImages.Add(sImg);

                    largeImages.Add(bImg);

                    var statusInfo2 = statusInfo;

                    statusInfo2.smallImages = smallImages.ToArray();

                    statusInfo2.largeImages = largeImages.ToArray();
                }
                else
                    updateImagesCommon(statusInfo, iImages2, bImages2);
            }
        }

        /// <summary>
        /// Sets the status's smallImages and largeImages to the images whose names are found in
        /// both collections, in name order, dropping the rest. For example, names a and b, with b
        /// missing from bImages, give one-item arrays holding a's images. An empty name list leaves
        /// both arrays untouched.
        /// </summary>
        private static void updateImagesCommon(DevSwitchPrmStatusInfo statusInfo, Images iImages, Images bImages)
        {
            if ((statusInfo == null) || (iImages == null) || (bImages == null))
                return;

            var smallImages = new List<Image>(statusInfo.imageNames.Length);
            var largeImages = new List<Image>(statusInfo.imageNames.Length);

            var imageNames = statusInfo.imageNames;

            for (int imageIndex = 0; imageIndex < imageNames.Length; imageIndex++)
            {
                var imageName = imageNames[imageIndex];

                Image sImg;
                Image bImg;

                iImages.TryGetValue(imageName, out sImg);

                bImages.TryGetValue(imageName, out bImg);

                if (sImg != null && bImg != null)
                {
                    smallImages.Add(sImg);
                    largeImages.Add(bImg);
                }

                var statusInfo2 = statusInfo;

                statusInfo2.smallImages = smallImages.ToArray();

                statusInfo2.largeImages = largeImages.ToArray();
            }
        }

        /// <summary>
        /// Resolves track status icons for each trip, covering every entry of multiTripInfo and the
        /// trip's rangeInfo. Null trips and null parts arrive as null and are skipped.
        /// </summary>
        private void updateImagesCommon(SharedTripInfo[] sharedTripInfos, StatusImageSet imageSet)
        {
            if (sharedTripInfos == null)
                return;

            for (int sourceIndex = 0; sourceIndex < sharedTripInfos.Length; sourceIndex++)
            {
                var sharedTripInfo = sharedTripInfos[sourceIndex];

                if ((sharedTripInfo != null) && (sharedTripInfo.multiTripInfo != null))
                    foreach (var x in sharedTripInfo.multiTripInfo)
                        updateImagesCommon(x.Value?.trackStatuses, imageSet);

                updateImagesCommon(sharedTripInfo?.rangeInfo?.trackStatuses, imageSet);
            }
        }

        /// <summary>
        /// Resolves each track status list with medium images only. Statuses that are on use the
        /// element-kind medium collection for the list's status type; statuses that are off use the
        /// module's medium collection.
        /// </summary>
        private void updateImagesCommon(SortedDictionary<string, TrackStatusesInfo> trackStatusesInfoDict, StatusImageSet imageSet)
        {
            if (trackStatusesInfoDict == null)
                return;

            foreach (var s in trackStatusesInfoDict)
            {
                var trackStatusesInfo = s.Value;

                var statusType = trackStatusesInfo?.statusListType;

                // A list with no status type, or a null entry, uses the module's medium collection
                // for both states.
                if (statusType == null)
                {
                    updateImagesCommon(trackStatusesInfo?.trackStatuses, mediumStatusImages.Images, mediumStatusImages.Images);
                    continue;
                }

                switch (statusType)
                {
                    case StatusesDefinedType.SA2301_1: updateImagesCommon(trackStatusesInfo?.trackStatuses, imageSet.deviceMediumImages, mediumStatusImages.Images); break;
                    case StatusesDefinedType.SA2301_2: updateImagesCommon(trackStatusesInfo?.trackStatuses, imageSet.groupMediumImages, mediumStatusImages.Images); break;
                    case StatusesDefinedType.TriangleFlags: updateImagesCommon(trackStatusesInfo?.trackStatuses, imageSet.channelMediumImages, mediumStatusImages.Images); break;
                    case StatusesDefinedType.UserDefined: updateImagesCommon(trackStatusesInfo?.trackStatuses, imageSet.sharedMediumImages, mediumStatusImages.Images); break;
                    case StatusesDefinedType.AnxietyIndicator: updateImagesCommon(trackStatusesInfo?.trackStatuses, imageSet.tripMediumImages, mediumStatusImages.Images); break;
                    default: updateImagesCommon(trackStatusesInfo?.trackStatuses, mediumStatusImages.Images, mediumStatusImages.Images); break;
                }

            }
        }

        /// <summary>
        /// Fills each track status's images from its names, taking on states from iImages and off
        /// states from bImages and dropping names that are not found.
        /// </summary>
        private static void updateImagesCommon(TrackStatuses[] trackStatuses, Images iImages, Images bImages)
        {
            if ((trackStatuses == null) || (iImages == null) || (bImages == null))
                return;

            for (int statusIndex = 0; statusIndex < trackStatuses.Length; statusIndex++)
            {
                var trackStatus = trackStatuses[statusIndex];

                // A status whose images are already set is left alone, so repeated SetImages calls
                // resolve each status only once.
                if ((trackStatus.imageNames == null)
                 || (trackStatus.images != null))
                    continue;

                var imageNames = new List<Image>(trackStatus.imageNames.Length);

                var _imageNames = trackStatus.imageNames;

                for (int imageIndex = 0; imageIndex < _imageNames.Length; imageIndex++)
                {
                    var imageName = _imageNames[imageIndex];

                    // The onState flag of the status decides which collection is searched.
                    Image sImg;

                    (trackStatus.onState ? iImages : bImages).TryGetValue(imageName, out sImg);

                    if (sImg != null)
                        imageNames.Add(sImg);
                }

                trackStatus.images = imageNames.ToArray();
            }
        }

        /// <summary>
        /// Returns the area image format when area maps are enabled. It returns null when they are
        /// disabled or when the format is none of Bmp, Gif and Png.
        /// </summary>
        public override ImageFormat GetImageFormat(DevPrmInfoExpData devPrmsInfo)
        {
            if (devPrmsInfo.modComSettings.createAreaMaps)
            {
                var areaImageFileFormat = devPrmsInfo.modComSettings.areaImageFileFormat;

                switch (areaImageFileFormat)
                {
                    case ImageFileFormat.Bmp: return ImageFormat.Bmp;
                    case ImageFileFormat.Gif: return ImageFormat.Gif;
                    case ImageFileFormat.Png: return ImageFormat.Png;
                }
            }

            return null;
        }

        /// <summary>
        /// After the base work, sets arrays.image to the device's icon from the collection matching
        /// mainImageSize, tinted with the device's hue. Without arrays or device module images, the
        /// base result comes back unchanged.
        /// </summary>
        public override InitComputeInfo GetInitComputeInfo(IZennoDor shellProvider, Guid guid, DataArrays arrays, ColoringSettings cursorColoring, ImagingSettings cursorImaging, ImagesSize mainImageSize, ImagesSize statusImagesSize, TimeZoneInfo alternateTimeZoneInfo, GeoFenceArrays alternateGeoFenceArrays, IEnumerable<Guid> alternateGroupAndGFGuids, IEnumerable<Guid> gfGuidsAsAreas, CancellationToken cancel, string areaSubFolder, bool areaMode, IProcessedAreaCalculation areaCalculation, ReportProgress areaProgress, AreaProgressInfo areaProgressInfo, bool fullPhoto = false, ReportDynamicData.NeedParamsForReport needParamsReport = null, HashSet<string> techControlPrms = null)
        {
            var initComputeInfo = base.GetInitComputeInfo(shellProvider, guid, arrays, cursorColoring, cursorImaging, mainImageSize, statusImagesSize, alternateTimeZoneInfo, alternateGeoFenceArrays, alternateGroupAndGFGuids, gfGuidsAsAreas, cancel, areaSubFolder, areaMode, areaCalculation, areaProgress, areaProgressInfo, fullPhoto, needParamsReport, techControlPrms);

            if (arrays != null)
            {
                var moduleImages = ((GarraTix.UI.IZennoDor)shellProvider).GetModuleImages(ElementType.Device);

                if (moduleImages == null)
                    return initComputeInfo;

                // the collections are the small, medium and large ones (as StatusImageSet reads them); 001's ImagesSize numbers carry no order;
                // Px24 (the KPI run's) is the one whose images are 24 pixels wide (none when no size is set so)
                var mainImages = mainImageSize == ImagesSize.Px24
                    ? moduleImages.FirstOrDefault(c => c?.ImageSize.Width == 24)
                    : moduleImages[mainImageSize switch { ImagesSize.Small => 0, ImagesSize.Medium => 1, ImagesSize.Large => 2, _ => -1 }];

                // No matching collection, for example Px24 when none is 24 pixels wide, leaves
                // arrays.image as it was.
                if (mainImages != null)
                {
                    var imageProps = shellProvider.GetImageProps(ElementType.Device, guid);

                    // Without image properties for the device, the collection's string.Empty entry
                    // is used as is: untinted and shared, not copied.
                    if (imageProps != null)
                    {
                        // A null lookup result for the device's icon name falls back to the
                        // string.Empty entry.
                        var image = mainImages.Images[imageProps.image];

                        if (image == null)
                            image = mainImages.Images[string.Empty];

                        var img = image;

                        // System.Drawing images must not be used by two threads at once, and this
                        // icon belongs to the shared collection, so it is locked while being
                        // drawn.
                        lock (img)
                        {
                            // The tinted copy is a new 64-bit ARGB bitmap of the icon's size, held
                            // by arrays from here on.
                            var bitmap = new Bitmap(image.Width, image.Height, PixelFormat.Format64bppArgb);

                            var g = Graphics.FromImage(bitmap);

                            using (var imageAttributes = new ImageAttributes())
                            {
                                // getColorMatrix turns the hue into a color matrix, applied while
                                // the whole icon is drawn pixel for pixel.
                                imageAttributes.SetColorMatrix(Color.FromArgb(imageProps.hue).getColorMatrix());

                                g.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imageAttributes);
                            }

                            arrays.image = bitmap;
                        }
                    }
                    else
                        arrays.image = mainImages.Images[string.Empty];
                }
            }

            return initComputeInfo;
        }

        /// <summary>
        /// Joins a status's small images side by side into one bitmap with 2 pixels between them,
        /// cached per status object. It returns null when the status has no small images, and
        /// InitNewCacheImages must have created the cache first.
        /// </summary>
        public override object GetImageForStages(DevSwitchPrmStatusInfo statusInfoCore)
        {
            var statusInfo = statusInfoCore;

            var statusImages = statusInfo.smallImages;

            if (statusImages == null)
                return null;

            var statusImagesLength = statusInfo.smallImages.Length;

            if (statusImagesLength == 0)
                return null;

            Image image;

            if (statusImageCache.TryGetValue(statusInfo, out image))
                return image;

            int width = 0;

            int height = 0;

            for (int sourceIndex = 0; sourceIndex < statusInfo.smallImages.Length; sourceIndex++)
            {
                var source = statusInfo.smallImages[sourceIndex];

                lock (source)
                {
                    // A 2-pixel gap is added before an image only while the running width is
                    // smaller than that image. For example, two 16-pixel images give 0 + 2 + 16 =
                    // 18, then 18 + 16 = 34, and the height is that of the tallest image.
                    if (width < source.Width)
                        width += 2;

                    width += source.Width;

                    if (height < source.Height)
                        height = source.Height;
                }
            }

            image = new Bitmap(width, height, PixelFormat.Format64bppArgb);

            var g = Graphics.FromImage(image);

            var rectangle = new Rectangle(0, 0, width, height);

            // Each image is drawn unscaled at the current x, clipped to its own width, and x then
            // moves on by its width plus 2. For example, the two images above land at x 0 and x
            // 18.
            for (int sourceIndex = 0; sourceIndex < statusInfo.smallImages.Length; sourceIndex++)
            {
                var source = statusInfo.smallImages[sourceIndex];

                lock (source)
                {
                    rectangle.Width = source.Width;

                    g.DrawImageUnscaledAndClipped(source, rectangle);

                    rectangle.X += source.Width + 2;
                }
            }

            // The composed bitmap stays in the cache and is handed out again for the same status.
            statusImageCache.Add(statusInfo, image);

            return image;
        }

        /// <summary>
        /// After the base work, resolves status icons for every kind of parameter info in arrays
        /// and for the online final statuses, using one image set snapshot per call.
        /// </summary>
        public override void SetImages(IZennoDor shellProvider, DataArrays arrays, OnlineInfo onlineInfo)
        {
            base.SetImages(shellProvider, arrays, onlineInfo);

            var imageSet = new StatusImageSet(shellProvider);

            updateImagesCommon(arrays.tabularPrmsGroupChartInfoArray, imageSet);

            updateImagesCommon(arrays.tabularPrmsGroupInfoArray, imageSet);

            updateImagesCommon(arrays.tripPrmsGroupInfoArray, imageSet);

            updateImagesCommon(arrays.finalPrmsGroupInfoArray, imageSet);

            updateImagesCommon(arrays?.tripsInfo, imageSet);

            // Final statuses are copied into an array and resolved through the overload that takes
            // the image set.
            if (onlineInfo?.finalStatuses?.Values != null)
                updateImagesCommon(onlineInfo.finalStatuses.Values.ToArray(), imageSet);

            // Each value of valArrays goes through the updateImagesCommon overload that matches
            // its type.
            if (arrays.valArrays != null)
                foreach (var kvp in arrays.valArrays)
                    updateImagesCommon(kvp.Value, imageSet);
        }

        /// <summary>
        /// Renders a map picture of a trip's track with its track statuses, either framing the
        /// whole trip or centred on a given point.
        /// </summary>
        public override Bitmap GetMapFrame(TripInfo tripInfo, TrackStatusesInfo[] trackStatusesInfos, ExportTrackSettings exportTrackSettings, double? cLat = null, double? cLng = null)
        {
            // Uses the shellProvider field, which GetModuleControls fills when it is empty.
            var uiShellProvider = (GarraTix.UI.IZennoDor)shellProvider;

            var mapOptions = uiShellProvider.GetArrayExternalMapOptions();

            // Takes the map whose file name matches the export settings, otherwise the first
            // available map.
            var mapOption = mapOptions.FirstOrDefault(o => o.FileName == exportTrackSettings.MapFileName);

            if ((mapOption == null) && (mapOptions != null) && (mapOptions.Length != 0))
                mapOption = uiShellProvider.GetArrayExternalMapOptions()[0];

            var settingsFrameMap = new SettingsFrameMap();

            settingsFrameMap.IsShowDirectionTrack = exportTrackSettings.ShowDirectionTrack;
            // The car marker is never drawn, and track drawing is always on.
            settingsFrameMap.IsDrawCar = false;
            settingsFrameMap.IsDrawTrack = true;
            settingsFrameMap.IsDrawGeoFences = exportTrackSettings.DrawGeoFences;

            settingsFrameMap.externalArrayTrack = tripInfo?.trackPoints;
            settingsFrameMap.externalArrayTrackStatuses = trackStatusesInfos;

            int width;
            int height;

            if (!cLat.HasValue || !cLng.HasValue)
            {
                // Without a centre, the frame fits the trip's minimum and maximum coordinates, or
                // latitudes -80 to 80 and longitudes -180 to 180 when there is no trip, at the
                // track picture size.
                settingsFrameMap.autoScalingBorder = tripInfo != null
                    ? new BorderFrameMap(tripInfo.minCoords.latitude, tripInfo.minCoords.longitude, tripInfo.maxCoords.latitude, tripInfo.maxCoords.longitude)
                    : new BorderFrameMap(-80d, -180d, 80d, 180d);

                width = exportTrackSettings.TrackPictureWidth;
                height = exportTrackSettings.TrackPictureHeight;
            }
            else
            {
                // With a centre, the frame takes cLat and cLng with StatusWidthMeter as its width
                // in metres, at the status picture size.
                settingsFrameMap.cLat = cLat.Value;
                settingsFrameMap.cLng = cLng.Value;
                settingsFrameMap.widthMeter = exportTrackSettings.StatusWidthMeter;

                width = exportTrackSettings.StatusPictureWidth;
                height = exportTrackSettings.StatusPictureHeight;
            }

            return uiShellProvider.GetFrameMap(mapOption, width, height, settingsFrameMap);
        }

        #endregion Методы вывода изображений

        #region Показания

        /// <summary>
        /// Formats a span as days.hh:mm:ss, with a leading "&lt;days&gt; &lt;str_days&gt; " when it
        /// covers at least one whole day. For example, 90 seconds gives 0.00:01:30, and 1 day 2
        /// hours gives "1 " + str_days + " 1.02:00:00".
        /// </summary>
        private string formatDuration(TimeSpan ts)
        {
            string s = ts.ToString(@"d\.hh\:mm\:ss");

            int days = (int)ts.TotalDays;

            if (days > 0)
                s = string.Format("{0} {1} ", days, str_days) + s;

            return s;
        }

        #endregion

        #region Функции

        /// <summary>
        /// Shuts down online work: progress stops reaching the panel, isClosing is set before the
        /// cancel so a running worker_DoWork ends as cancelled, and the completion handler is
        /// detached.
        /// </summary>
        public override void Close(IZennoDor shellProvider)
        {
            base.Close(shellProvider);

            onlineWorker.ProgressChanged -= worker_ProgressChanged;

            // Must precede CancelAsync. worker_DoWork checks isClosing after seeing the
            // cancellation to decide on e.Cancel, and startRefreshOnlineParams refuses new runs
            // once it is set.
            isClosing = true;

            onlineWorker.CancelAsync();

            onlineWorker.RunWorkerCompleted -= worker_RunWorkerCompleted;
        }

        #endregion Функции
    }
}
