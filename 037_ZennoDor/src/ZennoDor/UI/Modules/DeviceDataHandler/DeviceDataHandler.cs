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
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI.Modules.DeviceDataHandler.Tasks;
using Ionic.Zip;
using IZennoDor = GarraTix.IZennoDor;
using DevSwitchPrmStatusInfo = GarraTix.DevSwitchPrmStatusInfo;
using TrackStatuses = GarraTix.TrackStatuses;
using Images = GarraTix.Extenders.KeyedImages; // the image set of ImageCollection.Images, as 036's copy names it

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    // DeviceDataHandler Module
    public sealed partial class DeviceDataHandler : global::ZennoDor.Modules.DeviceDataHandler.DeviceDataHandler, GarraTix.UI.IDeviceDataHandler
    {
#if ZENNODOR037 // 037's members of the handler: the program builds 036's DeviceDataHandler
        #region Статусы

        // Словарь, хранящий пиктограмму для заданного статуса
        private Dictionary<DevSwitchPrmStatusInfo, Image> cacheImages;

        // Флаг, указывающий, что коллекции пиктограмм статусов уже были сформированы
        private bool lockColorChangedToggle = false;

        // Набор пиктограмм статусов малого размера
        public ImageCollection smallStatusImages;

        // Набор пиктограмм статусов среднего размера
        public ImageCollection mediumStatusImages;

        // Набор пиктограмм статусов большого размера
        public ImageCollection largeStatusImages;

        // Папка с пиктограммами статусов
        public string statusesFolder;
        #endregion Статусы

        #region Инициализация

        // Модуль закрыт
        private bool closed = false;

        private readonly BackgroundWorkerWithToken worker;

        private SettingsType changesSettingsType;
        private SettingsType changesConditions;
        private SettingsType changesImplement;
        private SettingsType changesGeoFences;
        private SettingsType changesTrips;

        private bool needToMarkRequest = false;
        #endregion Инициализация

        #region Реализация IDeviceDataHandler

        #region Функции

        public override void Initialize(IZennoDor shellProvider)
        {
            base.Initialize(shellProvider);

            var path = Path.Combine(GlobalSettings.commonDataFolder, "__UpdateSoft");
            var pendingDirs = new List<string>();
            var fail = new List<string>();
            if (Directory.Exists(path))
            {
                Guid senderGuid = shellProvider.SchemeGuid;
                string prefix = senderGuid.ToString() + "-";
                foreach (var file in Directory.GetFiles(path, "*.zip"))
                {
                    var fileName = Path.GetFileName(file);
                    if (fileName.Length > prefix.Length && Guid.TryParse(fileName.Remove(prefix.Length - 1), out _))
                        continue;

                    var dir = Path.ChangeExtension(file, null);
                    if (File.Exists(dir))
                    {
                        try
                        {
                            File.Delete(dir);
                            shellProvider.Logger.LogInfo("Удалён устаревший файл " + dir);
                        }
                        catch (UnauthorizedAccessException)
                        {
                            try
                            {
                                UACOperations.Delete(new[] { dir });
                                shellProvider.Logger.LogInfo("Запрошено повышение прав (UAC). Удалён устаревший файл " + dir);
                            }
                            catch (Exception ex)
                            {
                                shellProvider.Logger.LogError("Невозможно удалить устаревший файл '" + dir + "': " + ex.Message);
                            }
                        }
                        catch (Exception ex)
                        {
                            shellProvider.Logger.LogError("Невозможно удалить файл '" + dir + "': " + ex.Message);
                        }
                    }

                    try
                    {
                        File.Delete(file);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        try
                        {
                            UACOperations.Delete(new[] { file });
                        }
                        catch (Exception ex)
                        {
                            shellProvider.Logger.LogError("Невозможно удалить устаревший файл '" + file + "': " + ex.Message);
                        }
                    }
                    catch (Exception ex)
                    {
                        shellProvider.Logger.LogError("Невозможно удалить файл '" + file + "': " + ex.Message);
                    }
                }

                foreach (var file in Directory.GetFiles(path, prefix + "*.zip"))
                {
                    var dir = Path.Combine(Path.GetDirectoryName(file), Path.ChangeExtension(Path.GetFileName(file).Substring(prefix.Length), null));
                    pendingDirs.Add(Path.GetFileName(dir));

                    try
                    {
                        File.Delete(file);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        try
                        {
                            UACOperations.Delete(new[] { file });
                        }
                        catch (Exception ex)
                        {
                            shellProvider.Logger.LogError("Невозможно удалить устаревший файл '" + file + "': " + ex.Message);
                        }
                    }
                    catch (Exception ex)
                    {
                        shellProvider.Logger.LogError("Невозможно удалить файл '" + file + "': " + ex.Message);
                    }
                }

                foreach (var file in Directory.GetFiles(path, "*.new"))
                {
                    try
                    {
                        int errors = 0;
                        DateTime creationTime = File.GetCreationTime(file);
                        using (ZipFile zipFile = ZipFile.Read(file, new ReadOptions() { Encoding = Encoding.GetEncoding(866) }))
                        {
                            foreach (var zipEntry in zipFile.Where(x => string.Compare(Path.GetExtension(x.FileName), ".dll", true) == 0))
                            {
                                var newFile = Path.Combine(path, zipEntry.FileName);
                                try
                                {
                                    zipEntry.Extract(path, ExtractExistingFileAction.OverwriteSilently);
                                    File.SetCreationTime(newFile, creationTime);
                                    shellProvider.Logger.LogInfo("Обновлён файл " + newFile);
                                }
                                catch (UnauthorizedAccessException ex)
                                {
                                    throw ex;
                                }
                                catch (Exception ex)
                                {
                                    shellProvider.Logger.LogError("Невозможно распаковать файл '" + newFile + "': " + ex.Message);
                                    errors++;
                                }
                            }
                        }

                        if (errors == 0)
                        {
                            try
                            {
                                File.Delete(file);
                            }
                            catch (UnauthorizedAccessException)
                            {
                                try
                                {
                                    UACOperations.Delete(new[] { file });
                                }
                                catch (Exception ex)
                                {
                                    shellProvider.Logger.LogError("Невозможно удалить устаревший файл '" + file + "': " + ex.Message);
                                }
                            }
                            catch (Exception ex)
                            {
                                shellProvider.Logger.LogError("Невозможно удалить файл '" + file + "': " + ex.Message);
                            }
                        }
                    }
                    catch (UnauthorizedAccessException)
                    {
                        try
                        {
                            UACOperations.Extract(UACOperationType.ExtractAndOverwriteOrAddIfNotExists, file, path);
                            shellProvider.Logger.LogInfo("Запрошено повышение прав (UAC): " + file);
                        }
                        catch (Exception ex)
                        {
                            shellProvider.Logger.LogError("Запрошено повышение прав (UAC): " + file + "': " + ex.Message);
                        }
                    }
                    catch (Exception ex)
                    {
                        shellProvider.Logger.LogError("Невозможно открыть файл обновления '" + file + "': " + ex.Message);
                    }
                }

                foreach (var file in Directory.GetFiles(path, prefix + "*.exe"))
                {
                    var newFile = Path.Combine(Path.GetDirectoryName(file), Path.ChangeExtension(Path.GetFileName(file).Substring(prefix.Length), null));
                    if (File.Exists(newFile))
                        fail.Add(Path.GetFileName(newFile));

                    try
                    {
                        File.Delete(file);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        try
                        {
                            UACOperations.Delete(new[] { file });
                        }
                        catch (Exception ex)
                        {
                            shellProvider.Logger.LogError("Невозможно удалить устаревший файл '" + file + "': " + ex.Message);
                        }
                    }
                    catch (Exception ex)
                    {
                        shellProvider.Logger.LogError("Невозможно удалить файл '" + file + "': " + ex.Message);
                    }
                }
            }

            if (!pendingDirs.Any() && !fail.Any())
                return;

            var settingsArr = shellProvider.GetMySettings(SettingsType.Computing, ElementType.Module, Guid.Empty, InheritType.Default);
            if (settingsArr == null || settingsArr.Length < 1)
                return;

            var settings = settingsArr[0] as ModComSettings;
            if (settings == null)
                return;

            bool changed = false;
            for (int i = settings.addrSettings.Count - 1; i >= 0; i--)
            {
                AddrSettings addrSettings = settings.addrSettings[i];
                if (pendingDirs.Any(x => string.Compare(x, addrSettings.Aga2Location, true) == 0))
                {
                    settings.addrSettings.RemoveAt(i);
                    changed = true;
                }
            }

            foreach (var path2 in fail.Where(x => settings.addrSettings.Select(a => a.Aga2Location).All(location => string.Compare(x, location, true) != 0)))
            {
                settings.addrSettings.Add(new AddrSettings(path2));
                changed = true;
            }

            if (changed)
                shellProvider.SetMySettings(settingsArr, SettingsType.Computing, ElementType.Module, Guid.Empty);
        }

        void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shellProvider, GarraTix.UI.ServerLog log, HostSetting settings, Guid senderGuid)
        {
        }

        public void InitNewCacheImages()
        {
            cacheImages = new Dictionary<DevSwitchPrmStatusInfo, Image>();
        }

        /// <summary>
        /// Возвращает расширения модуля.
        /// </summary>
        /// <param name="baseShellProvider">Интерфейс вызова методов базового приложения.</param>
        /// <param name="type">Вернуть управляющие элементы для указанного типа настроек.</param>
        /// <param name="element">Вернуть управляющие элементы для указанного типа элемента.</param>
        /// <param name="flags">Режим возвращения расширений.</param>
        /// <param name="modComSettingsObject">Общие настройки модуля.</param>
        /// <param name="modIndSettingsObject">Частные настройки модуля.</param>
        /// <param name="grpComSettingsObject">Общие настройки группы.</param>
        /// <param name="devComSettingsObject">Общие настройки устройства.</param>
        /// <returns>Возвращает сформированные расширения.</returns>
        public ModuleControl[] GetModuleControls(
            GarraTix.UI.IZennoDor baseShellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject,
            object modIndSettingsObject, object grpComSettingsObject, object devComSettingsObject)
        {
            if (shellProvider == null)
                shellProvider = baseShellProvider;

            if (type == SettingsType.Computing)
            {
                if (element == ElementType.Module)
                {
                    return new ModuleControl[]
                    {
                        new DeviceDataHandlerModComOptComputingSheet(),
                        new DeviceDataHandlerModComOptTypesSheet() { elementType = ElementType.GeoFence },
                        new DeviceDataHandlerModComABaseSheet(),
                        new DeviceDataHandlerModComOptTypesSheet() { elementType = ElementType.Device, SettingsGroupIndex = 3 },
                        new DeviceDataHandlerModComOptAreaPrmsSheet(),
                        new DeviceDataHandlerModComOptAreaFormatPrmsSheet(),
                        new DeviceDataHandlerModComOptTypesSheet() { elementType = ElementType.Implement, SettingsGroupIndex = 6 }
                    };
                }

                if (element == ElementType.Device)
                {
                    return new DeviceDataHandlerElmDevComSheet[]
                    {
                        new DeviceDataHandlerElmDevComSheet()
                    };
                }

                if (element == ElementType.GeoFence)
                {
                    return new DeviceDataHandlerElmGFComSheet[]
                    {
                        new DeviceDataHandlerElmGFComSheet()
                    };
                }

                if (element == ElementType.Task)
                {
                    return new ElmTaskComSheet[]
                    {
                        new ElmTaskComSheet() { ZennoDor = baseShellProvider }
                    };
                }

                return null;
            }

            if (type == SettingsType.Conditions)
            {
                if (element == ElementType.GeoFence)
                {
                    var settings = (ModComSettings)((IAutoGRAPHSettings[])modComSettingsObject)[0];

                    return new ModuleControl[]
                    {
                        new DeviceDataHandlerGrpComOptGFFixingSheet(),
                        new DeviceDataHandlerGrpComOptGFPropsSheet() { GfTypeDescriptions = settings.types },
                        new DeviceDataHandlerGrpComOptGFControlSheet(),
                        new DeviceDataHandlerGrpComOptGFStyleSheet()
                    };
                }

                if (element == ElementType.Implement)
                {
                    var settings = (ModComSettings)((IAutoGRAPHSettings[])modComSettingsObject)[0];

                    return new ModuleControl[]
                    {
                        new DeviceDataHandlerGrpComOptImplTypesSheet() { TypeDescriptions = settings.implementTypes },
                        new DeviceDataHandlerGrpComOptImplControlSheet()
                    };
                }

                if (element == ElementType.Task)
                {
                    return new ModuleControl[]
                    {
                        new GrpComOptTaskBeginning() { Shell = baseShellProvider },
                        new GrpComOptTaskEnding() { Shell = baseShellProvider },
                        new GrpComOptTaskViolations() { ShellHost = baseShellProvider }
                    };
                }

                if (element != ElementType.Device)
                    return null;

                var synchronizer = new DeviceDataHandlerSynchronizer(this);

                var frmDesigner = new DesignerPanel() { Synchronizer = synchronizer, Shell = baseShellProvider, loadContext = base.loadContext };
                frmDesigner.SetSmallImages(smallStatusImages);

                var frmSheetCSGroupComOptPrmsProps = new DeviceDataHandlerGrpComOptPrmsPropsSheet() { synchronizer = synchronizer, AppShell = baseShellProvider, ExprDesc = exprDesc, AssemblyContext = base.loadContext };
                frmSheetCSGroupComOptPrmsProps.InitStatusImages(smallStatusImages, mediumStatusImages);

                var controls = new ModuleControl[]
                {
                    frmDesigner,
                    frmSheetCSGroupComOptPrmsProps,
                    new DeviceDataHandlerGrpComOptOnlineSheet(),
                    new RoutesListControl() { zennoDor = baseShellProvider },
                    new DeviceDataHandlerGrpComOptCorrByPrmsSheet(),
                    new TasksDevice.TaskEditor() { ZennoDor = baseShellProvider },
                    new DeviceDataHandlerGrpComOptStagesCaptionSheet()
                };

                return controls;
            }

            if (type == SettingsType.ModuleIndividualTools)
            {
                if (element == ElementType.Device)
                    return new ModuleControl[]
                    {
                        new DeviceDataHandlerGrpIndOptFiltrationSheet(),
                        new DeviceDataHandlerGrpIndOptGeoFencesSheet(),
                        new DeviceDataHandlerGrpIndOptCorrectionSheet(),
                        new DeviceDataHandlerGrpIndOptTracksSheet(baseShellProvider)
                    };
            }

            return null;
        }

        /// <summary>
        /// Освобождает выделенные механизмом инициализации ресурсы.
        /// </summary>
        public override void Close(IZennoDor shellProvider)
        {
            base.Close(shellProvider);

            closed = true;
            worker.ProgressChanged -= BW_ProgressChanged;
            worker.RunWorkerCompleted -= BW_RunWorkerCompleted;
            worker.CancelAsync();
        }
        #endregion Функции

        #region Возвращаемые настройки объекта

        #region Статусы и цвета

        public override DevSwitchPrmStatusInfo CreateDevSwitchPrmStatusInfo(string description, int color, StatusesDefinedType statusType, Operator oper,
            double value, string imageName, int imageHue)
        {
            return new GarraTix.UI.DevSwitchPrmStatusInfo(description, color, statusType, oper, value, imageName, imageHue);
        }

        public override DevSwitchPrmStatusInfo CreateDevSwitchPrmStatusInfo(string description, int color, StatusesDefinedType statusType,
            List<string> imageNames, List<int> imageHues)
        {
            return new GarraTix.UI.DevSwitchPrmStatusInfo(description, color, statusType, imageNames, imageHues);
        }

        public override DevSwitchPrmStatusInfo CreateDevSwitchPrmStatusInfo(string description, int color, StatusesDefinedType statusType)
        {
            return new GarraTix.UI.DevSwitchPrmStatusInfo(description, color, statusType);
        }

        public override TrackStatuses CreateTrackStatuses(bool onState, string description, Color color, string[] imageNames,
            Alignment2D imageAlignment, StatusPoint[] statuses, TimeSpan totalDuration, double totalDistance)
        {
            return new GarraTix.UI.TrackStatuses(onState, description, color, imageNames, imageAlignment, statuses, totalDuration, totalDistance);
        }
        #endregion Статусы и цвета
        #endregion Возвращаемые настройки объекта

        #region Рассчитанные данные
        #region Изображения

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
        /// Обновляет параметры, полученные с сервера.
        /// </summary>
        /// <param name="shellProvider">Интерфейс вызова методов базового приложения.</param>
        public void RefreshOnlineParams(GarraTix.UI.IZennoDor shellProvider)
        {
            // Запрашивать обновление с сервера только в случае, если текущий процесс не выполняется
            if (!this.worker.IsBusy)
            {
                this.queryServer((IZennoDor)shellProvider, true);
            }
        }
        #endregion Изображения

        #region Online-параметры
        public static Dictionary<Guid, HandlerOnlineInfo> createHandlerOnlineInfoDict(IZennoDor shellProvider,
            Dictionary<Guid, HandlerOnlineInfo> oldHandlerOnlineInfoDict)
        {
            var groups = shellProvider.GetElementNodes(ElementType.Device, Guid.Empty, true).Where(x => x.Type == GroupNodeType.Element);
            var result = new Dictionary<Guid, HandlerOnlineInfo>();
            foreach (var group in groups)
            {
                HandlerOnlineInfo oldHandler = getHandlerOnlineInfo(oldHandlerOnlineInfoDict, group.GUID);
                int? serialNo = shellProvider.GetSerialNumber(group.GUID);
                int sn = serialNo ?? 0;

                result.Add(group.GUID, oldHandler != null && sn == oldHandler.serialNo ? new HandlerOnlineInfo(oldHandler) : new HandlerOnlineInfo(group.GUID, sn));
            }

            return result;
        }
        #endregion Online-параметры
        #endregion Рассчитанные данные

        #region Событие "Параметры изменены"

        public override void InvalidSources(IZennoDor shellProvider, SourceChangeType changeType, Guid senderGuid)
        {
            base.InvalidSources(shellProvider, changeType, senderGuid);
            this.queryServer(shellProvider, false);
        }

        /// <summary>
        /// Обновляет коллекции пиктограмм статусов модуля.
        /// </summary>
        /// <param name="shellProvider">Интерфейс вызова методов базового приложения.</param>
        /// <param name="oldSettings">Общие настройки до обновления.</param>
        internal void ReloadStatusImages(IZennoDor shellProvider, ModComSettings oldSettings)
        {
            var imageCollections = ((GarraTix.UI.IZennoDor)shellProvider).GetModuleImages(ElementType.Device);
            if (imageCollections == null)
                return;

            ImageCollection currSmallImages = null;
            ImageCollection currMediumImages = null;
            ImageCollection currLargeImages = null;

            Size currSmallVisualImagesSize = Size.Empty;
            Size currMediumVisualImagesSize = Size.Empty;
            Size currLargeVisualImagesSize = Size.Empty;
            string currVisualStatusesFolder = null;

            if (oldSettings != null && lockColorChangedToggle)
            {
                currVisualStatusesFolder = statusesFolder;
                currSmallImages = smallStatusImages;
                currMediumImages = mediumStatusImages;
                currLargeImages = largeStatusImages;

                if (currSmallImages != null)
                    currSmallVisualImagesSize = currSmallImages.ImageSize;

                if (currMediumImages != null)
                    currMediumVisualImagesSize = currMediumImages.ImageSize;

                if (currLargeImages != null)
                    currLargeVisualImagesSize = currLargeImages.ImageSize;
            }

            var newSmallVisualImagesSize = imageCollections[0].ImageSize;
            var newMediumVisualImagesSize = imageCollections[1].ImageSize;
            var newLargeVisualImagesSize = imageCollections[2].ImageSize;

            ((GarraTix.UI.IZennoDor)shellProvider).updateImageCollections(statusesFolder, currVisualStatusesFolder,
                newSmallVisualImagesSize, currSmallVisualImagesSize, ref smallStatusImages, currSmallImages,
                newMediumVisualImagesSize, currMediumVisualImagesSize, ref mediumStatusImages, currMediumImages,
                newLargeVisualImagesSize, currLargeVisualImagesSize, ref largeStatusImages, currLargeImages, null, false);

            lockColorChangedToggle = true;
        }

        public override void FireChanges(IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            // При изменении общих настроек модуля перечитать пиктограммы статусов
            if ((element == ElementType.Module && types.HasFlag(SettingsType.Computing)) || types.HasFlag(SettingsType.Prepared))
            {
                var prevSettings = previousSettings.getMyPrevSettings(SettingsType.Computing, ElementType.Module, Guid.Empty, InheritType.Default);
                var oldSettings = prevSettings != null && prevSettings.Length >= 1 ? prevSettings[0] as ModComSettings : null;
                ReloadStatusImages(shellProvider, oldSettings);
            }

            if (base.fireChanges(shellProvider, types, element, previousSettings, senderGuid))
            {
                queryServer(shellProvider, false, types, element);
            }
        }
        #endregion Событие "Параметры изменены"
        #endregion Реализация IDeviceDataHandler

        #region Предварительно сгенерированные параметры

        public override DevPrmInfo[] GetTechControlPrms(IZennoDor shellProvider, Guid guid)
        {
            var settingsObjs = shellProvider.GetMySettings(SettingsType.Conditions, ElementType.Device, guid, InheritType.Default);
            if (settingsObjs == null || settingsObjs.Length < 2)
            {
                return new DevPrmInfo[0];
            }

            return getTechControlPrms((CalcPrmsSettings)settingsObjs[0], GlobalSettings.CommonFields.str_Months, GlobalSettings.CommonFields.str_Hours);
        }

        #endregion Предварительно сгенерированные параметры

#endif
        #region Статусы параметров
#if ZENNODOR037 // 037's members of the handler: the program builds 036's DeviceDataHandler

        public override Bitmap GetMapFrame(TripInfo tripInfo, TrackStatusesInfo[] trackStatusesInfos, ExportTrackSettings exportTrackSettings, double? cLat = null, double? cLng = null)
        {
            var options = ((GarraTix.UI.IZennoDor)shellProvider).GetArrayExternalMapOptions();
            var myMapOptions = options?.FirstOrDefault(x => x.FileName == exportTrackSettings.MapFileName);
            if (myMapOptions == null)
            {
                if (options != null)
                {
                    if (options.Length != 0)
                    {
                        myMapOptions = ((GarraTix.UI.IZennoDor)shellProvider).GetArrayExternalMapOptions()[0];
                    }
                }
            }

            var settings = new SettingsFrameMap();

            settings.IsDrawGeoFences = exportTrackSettings.DrawGeoFences;
            settings.IsShowDirectionTrack = exportTrackSettings.ShowDirectionTrack;
            settings.IsDrawTrack = true;
            settings.IsDrawCar = false;

            settings.externalArrayTrack = tripInfo?.trackPoints;
            settings.externalArrayTrackStatuses = trackStatusesInfos;

            int width, height;
            if (cLat is null || cLng is null)
            {
                BorderFrameMap borderMap;
                if (tripInfo != null)
                {
                    var minLat = tripInfo.minCoords.latitude;
                    var maxLat = tripInfo.maxCoords.latitude;
                    var minLng = tripInfo.minCoords.longitude;
                    var maxLng = tripInfo.maxCoords.longitude;
                    borderMap = new BorderFrameMap(minLat, minLng, maxLat, maxLng);
                }
                else
                {
                    borderMap = new BorderFrameMap(-80, -180, 80, 180);
                }
                settings.autoScalingBorder = borderMap;

                width = exportTrackSettings.TrackPictureWidth;
                height = exportTrackSettings.TrackPictureHeight;
            }
            else
            {
                settings.cLat = cLat.Value;
                settings.cLng = cLng.Value;
                settings.widthMeter = exportTrackSettings.StatusWidthMeter;

                width = exportTrackSettings.StatusPictureWidth;
                height = exportTrackSettings.StatusPictureHeight;
            }

            return ((GarraTix.UI.IZennoDor)shellProvider).GetFrameMap(myMapOptions, width, height, settings);
        }

#endif
        private class ModuleImageSets
        {
            public Images ElementTwoSmallImages;
            public Images ElementTwoMediumImages;
            public Images ElementTwoLargeImages;

            public Images ElementThreeSmallImages;
            public Images ElementThreeMediumImages;
            public Images ElementThreeLargeImages;

            public Images ElementFourSmallImages;
            public Images ElementFourMediumImages;
            public Images ElementFourLargeImages;

            public Images ElementFiveSmallImages;
            public Images ElementFiveMediumImages;
            public Images ElementFiveLargeImages;

            public Images ElementSixSmallImages;
            public Images ElementSixMediumImages;
            public Images ElementSixLargeImages;

            public ModuleImageSets(IZennoDor shellProvider)
            {
                var shell = (GarraTix.UI.IZennoDor)shellProvider;

                var collections = shell.GetModuleImages(ElementType.Device);
                this.ElementTwoSmallImages = collections != null ? collections[0].Images : null;
                this.ElementTwoMediumImages = collections != null ? collections[1].Images : null;
                this.ElementTwoLargeImages = collections != null ? collections[2].Images : null;

                collections = shell.GetModuleImages(ElementType.GeoFence);
                this.ElementThreeSmallImages = collections != null ? collections[0].Images : null;
                this.ElementThreeMediumImages = collections != null ? collections[1].Images : null;
                this.ElementThreeLargeImages = collections != null ? collections[2].Images : null;

                collections = shell.GetModuleImages(ElementType.Driver);
                this.ElementFourSmallImages = collections != null ? collections[0].Images : null;
                this.ElementFourMediumImages = collections != null ? collections[1].Images : null;
                this.ElementFourLargeImages = collections != null ? collections[2].Images : null;

                collections = shell.GetModuleImages(ElementType.Implement);
                this.ElementFiveSmallImages = collections != null ? collections[0].Images : null;
                this.ElementFiveMediumImages = collections != null ? collections[1].Images : null;
                this.ElementFiveLargeImages = collections != null ? collections[2].Images : null;

                collections = shell.GetModuleImages(ElementType.Task);
                this.ElementSixSmallImages = collections != null ? collections[0].Images : null;
                this.ElementSixMediumImages = collections != null ? collections[1].Images : null;
                this.ElementSixLargeImages = collections != null ? collections[2].Images : null;
            }
        }

#if ZENNODOR037 // 037's members of the handler: the program builds 036's DeviceDataHandler
        #region Статусы одномерного параметра

        private void setStatusImagesInfo(DevPrmsGroupInfo[] prmGroupInfoArr, ModuleImageSets imageSets)
        {
            if (prmGroupInfoArr == null)
                return;

            foreach (var prmGroup in prmGroupInfoArr)
            {
                var devPrm = prmGroup as DevPrmInfo;
                if (devPrm != null)
                {
                    if (devPrm.onStatusesInfo != null)
                        setStatusImagesInfo(devPrm.onStatusesInfo, imageSets);

                    if (devPrm.offStatusInfo != null)
                        setStatusImagesInfo(devPrm.offStatusInfo);

                    continue;
                }

                var prms = prmGroup.devPrmInfoArray;
                for (int j = 0; j < prms.Length; j++)
                {
                    var prm = prms[j];
                    if (prm.onStatusesInfo != null)
                        setStatusImagesInfo(prm.onStatusesInfo, imageSets);

                    if (prm.offStatusInfo != null)
                        setStatusImagesInfo(prm.offStatusInfo);
                }
            }
        }

        #region Табличный+одномерный+многомерный (смешанный) параметр
        private void setStatusImagesInfo(DevPrmsGroupChartInfo[] prmGroupChartInfoArr, ModuleImageSets imageSets)
        {
            if (prmGroupChartInfoArr == null)
                return;

            foreach (var prmGroup in prmGroupChartInfoArr)
            {
                var devPrm = prmGroup as DevPrmChartInfo;
                if (devPrm != null)
                {
                    if (devPrm.onStatusesInfo != null)
                        setStatusImagesInfo(devPrm.onStatusesInfo, imageSets);

                    if (devPrm.offStatusInfo != null)
                        setStatusImagesInfo(devPrm.offStatusInfo);

                    continue;
                }

                var prms = prmGroup.devPrmInfoArray;
                for (int j = 0; j < prms.Length; j++)
                {
                    var prm = prms[j];
                    if (prm.onStatusesInfo != null)
                        setStatusImagesInfo(prm.onStatusesInfo, imageSets);

                    if (prm.offStatusInfo != null)
                        setStatusImagesInfo(prm.offStatusInfo);
                }
            }
        }
        #endregion Табличный+одномерный+многомерный (смешанный) параметр

        #region Управляющий параметр
        private void setStatusImagesInfo(DevSwitchPrmStatusInfo[] statusInfoArr)
        {
            if (statusInfoArr == null)
                return;

            for (int i = 0; i < statusInfoArr.Length; i++)
            {
                var statusInfo = statusInfoArr[i];
                if (statusInfo.imageNames == null)
                {
                    continue;
                }

                fillDevPrmsStatusImages(statusInfo, smallStatusImages.Images, mediumStatusImages.Images);
            }
        }

        private void setStatusImagesInfo(DevSwitchPrmStatusInfo[] statusInfoArr, ModuleImageSets imageSets)
        {
            if (statusInfoArr == null)
                return;

            for (int i = 0; i < statusInfoArr.Length; i++)
            {
                var statusInfo = statusInfoArr[i];
                if (statusInfo.imageNames == null)
                {
                    continue;
                }

                switch (statusInfo.statusType)
                {
                    case StatusesDefinedType.Device:
                        fillDevPrmsStatusImages(statusInfo, imageSets.ElementTwoSmallImages, imageSets.ElementTwoMediumImages, smallStatusImages.Images, mediumStatusImages.Images);
                        break;

                    case StatusesDefinedType.GeoFence:
                        fillDevPrmsStatusImages(statusInfo, imageSets.ElementThreeSmallImages, imageSets.ElementThreeMediumImages, smallStatusImages.Images, mediumStatusImages.Images);
                        break;

                    case StatusesDefinedType.Implement:
                        fillDevPrmsStatusImages(statusInfo, imageSets.ElementFiveSmallImages, imageSets.ElementFiveMediumImages, smallStatusImages.Images, mediumStatusImages.Images);
                        break;

                    case StatusesDefinedType.Driver:
                        fillDevPrmsStatusImages(statusInfo, imageSets.ElementFourSmallImages, imageSets.ElementFourMediumImages, smallStatusImages.Images, mediumStatusImages.Images);
                        break;

                    case StatusesDefinedType.Task:
                        fillDevPrmsStatusImages(statusInfo, imageSets.ElementSixSmallImages, imageSets.ElementSixMediumImages, smallStatusImages.Images, mediumStatusImages.Images);
                        break;

                    default:
                        fillDevPrmsStatusImages(statusInfo, smallStatusImages.Images, mediumStatusImages.Images);
                        break;
                }
            }
        }

        private static void fillDevPrmsStatusImages(DevSwitchPrmStatusInfo statusInfo, Images smallImageCache, Images mediumImageCache,
            Images smallTempImageCache, Images mediumTempImageCache)
        {
            if (statusInfo == null || smallImageCache == null || mediumImageCache == null)
                return;

            var smallImages = new List<Image>(statusInfo.imageNames.Length);
            var mediumImages = new List<Image>(statusInfo.imageNames.Length);

            var imageNames = statusInfo.imageNames;
            for (var i = 0; i < imageNames.Length; i++)
            {
                var imageName = imageNames[i];
                Image smallImage, mediumImage;
                smallImageCache.TryGetValue(imageName, out smallImage);
                mediumImageCache.TryGetValue(imageName, out mediumImage);
                if (smallImage != null && mediumImage != null)
                {
                    smallImages.Add(smallImage);
                    mediumImages.Add(mediumImage);
                    ((GarraTix.UI.DevSwitchPrmStatusInfo)statusInfo).smallImages = smallImages.ToArray();
                    ((GarraTix.UI.DevSwitchPrmStatusInfo)statusInfo).largeImages = mediumImages.ToArray();
                }
                else
                {
                    fillDevPrmsStatusImages(statusInfo, smallTempImageCache, mediumTempImageCache);
                }
            }
        }

        private static void fillDevPrmsStatusImages(DevSwitchPrmStatusInfo statusInfo, Images smallImageCache, Images mediumImageCache)
        {
            if (statusInfo == null || smallImageCache == null || mediumImageCache == null)
                return;

            var smallImages = new List<Image>(statusInfo.imageNames.Length);
            var mediumImages = new List<Image>(statusInfo.imageNames.Length);

            var imageNames = statusInfo.imageNames;
            for (var i = 0; i < imageNames.Length; i++)
            {
                var imageName = imageNames[i];
                Image smallImage, mediumImage;
                smallImageCache.TryGetValue(imageName, out smallImage);
                mediumImageCache.TryGetValue(imageName, out mediumImage);
                if (smallImage != null && mediumImage != null)
                {
                    smallImages.Add(smallImage);
                    mediumImages.Add(mediumImage);
                }

                ((GarraTix.UI.DevSwitchPrmStatusInfo)statusInfo).smallImages = smallImages.ToArray();
                ((GarraTix.UI.DevSwitchPrmStatusInfo)statusInfo).largeImages = mediumImages.ToArray();
            }
        }
        #endregion Управляющий параметр
        #endregion Статусы одномерного параметра

        #region Статусы многомерного параметра
        public override ImageFormat GetImageFormat(DevPrmInfoExpData devPrmsInfo)
        {
            if (devPrmsInfo.modComSettings.createAreaMaps)
            {
                switch (devPrmsInfo.modComSettings.areaImageFileFormat)
                {
                    case ImageFileFormat.Bmp: return (ImageFormat.Bmp);
                    case ImageFileFormat.Gif: return (ImageFormat.Gif);
                    case ImageFileFormat.Png: return (ImageFormat.Png);
                }
            }

            return null;
        }
        #endregion Статусы многомерного параметра

        #region Встраиваемый рисунок

        // Обновить изображение объекта в DataArrays
        public override InitComputeInfo GetInitComputeInfo(IZennoDor shellProvider, Guid guid, DataArrays arrays, ColoringSettings cursorColoring,
            ImagingSettings cursorImaging, ImagesSize mainImageSize, ImagesSize statusImagesSize, TimeZoneInfo alternateTimeZoneInfo, GeoFenceArrays alternateGeoFenceArrays,
            IEnumerable<Guid> alternateGroupAndGFGuids, IEnumerable<Guid> gfGuidsAsAreas,
            CancellationToken cancel, string areaSubFolder, bool areaMode, IProcessedAreaCalculation areaCalculation,
            ReportProgress areaProgress, AreaProgressInfo areaProgressInfo,
            bool fullPhoto, ReportDynamicData.NeedParamsForReport needParamsReport,
            HashSet<string> techControlPrms)
        {
            var result = base.GetInitComputeInfo(shellProvider, guid, arrays, cursorColoring, cursorImaging, mainImageSize,
                statusImagesSize, alternateTimeZoneInfo, alternateGeoFenceArrays, alternateGroupAndGFGuids,
                gfGuidsAsAreas, cancel, areaSubFolder, areaMode, areaCalculation, areaProgress, areaProgressInfo,
                fullPhoto, needParamsReport, techControlPrms);

            if (arrays != null)
            {
                var imageCollections = ((GarraTix.UI.IZennoDor)shellProvider).GetModuleImages(ElementType.Device);
                if (imageCollections == null)
                    return result;

                var imageCollection = imageCollections[(int)mainImageSize - 1];
                var imageProps = shellProvider.GetImageProps(ElementType.Device, guid);

                if (imageCollection != null)
                {
                    if (imageProps != null)
                    {
                        var image = imageCollection.Images[((ElementImageProps)imageProps).image];
                        if (image == null) { image = imageCollection.Images[String.Empty]; }

                        var imageBuffer = image;

                        lock (imageBuffer)
                        {
                            var valImage = new Bitmap(imageBuffer.Width, imageBuffer.Height, PixelFormat.Format64bppArgb);
                            var graphics = Graphics.FromImage(valImage);
                            var myImageAttributes = new ImageAttributes();

                            myImageAttributes.SetColorMatrix(Color.FromArgb(imageProps.hue).getColorMatrix());
                            graphics.DrawImage(imageBuffer, new Rectangle(0, 0, imageBuffer.Width, imageBuffer.Height), 0, 0, imageBuffer.Width, imageBuffer.Height, GraphicsUnit.Pixel, myImageAttributes);
                            arrays.image = valImage;
                        }
                    }
                    else
                    {
                        arrays.image = imageCollection.Images[string.Empty];
                    }
                }
            }

            return result;
        }
        #endregion Встраиваемый рисунок
#endif
        #endregion Статусы параметров
#if ZENNODOR037 // 037's members of the handler: the program builds 036's DeviceDataHandler

        #region Картинки статусов

        public override object GetImageForStages(DevSwitchPrmStatusInfo statusInfoCore)
        {
            var statusInfo = (GarraTix.UI.DevSwitchPrmStatusInfo)statusInfoCore;
            var images = statusInfo.smallImages;
            if (images == null)
                return null;

            // Если изображений нет
            if (statusInfo.smallImages.Length == 0)
                return null;

            Image cachedImage;
            if (cacheImages.TryGetValue(statusInfo, out cachedImage))
                return cachedImage;

            var width = 0;
            var height = 0;

            int i = 0;
            while (true)
            {
                if (i >= images.Length)
                    break;

                var smallImage = images[i];
                lock (smallImage)
                {
                    width += smallImage.Width + 2;
                    if (height < smallImage.Height)
                        height = smallImage.Height;
                }

                i++;
            }

            cachedImage = new Bitmap(width, height, PixelFormat.Format64bppArgb);

            var graphics = Graphics.FromImage(cachedImage);

            int j = 0;
            var rect = new Rectangle(0, 0, width, height);
            while (true)
            {
                if (j >= images.Length)
                    break;

                var smallImage = images[j];
                lock (smallImage)
                {
                    rect.Width = smallImage.Width;
                    graphics.DrawImageUnscaledAndClipped(smallImage, rect);
                    rect.X += smallImage.Width + 2;
                }

                j++;
            }

            cacheImages.Add(statusInfo, cachedImage);
            return cachedImage;
        }
        #endregion Картинки статусов

        #region Дополнительные данные поездок

        private void setStatusImagesInfo(SharedTripInfo[] sharedTripInfoArr, ModuleImageSets imageSets)
        {
            if (sharedTripInfoArr == null)
                return;

            for (int i = 0; i < sharedTripInfoArr.Length; i++)
            {
                SharedTripInfo sharedTripInfo = sharedTripInfoArr[i];
                if (sharedTripInfo?.multiTripInfo != null)
                {
                    foreach (var pair in sharedTripInfo.multiTripInfo)
                    {
                        var trackStatusesInfo = pair.Value?.trackStatuses;
                        setStatusImagesInfo(trackStatusesInfo, imageSets);
                    }
                }

                var trackStatusesInfo2 = sharedTripInfo?.rangeInfo?.trackStatuses;
                setStatusImagesInfo(trackStatusesInfo2, imageSets);
            }
        }

        private void setStatusImagesInfo(SortedDictionary<string, TrackStatusesInfo> trackStatusDict, ModuleImageSets imageSets)
        {
            if (trackStatusDict != null)
            {
                foreach (var trackStatusPair in trackStatusDict)
                {
                    var trackStatusInfo = trackStatusPair.Value;
                    var statusType = trackStatusInfo?.statusListType;
                    if (statusType != null)
                    {
                        switch (statusType.Value)
                        {
                            case StatusesDefinedType.Device:
                                fillDevPrmsStatusImages(trackStatusInfo?.trackStatuses, imageSets.ElementTwoMediumImages, mediumStatusImages.Images);
                                continue;
                            case StatusesDefinedType.GeoFence:
                                fillDevPrmsStatusImages(trackStatusInfo?.trackStatuses, imageSets.ElementThreeMediumImages, mediumStatusImages.Images);
                                continue;
                            case StatusesDefinedType.Implement:
                                fillDevPrmsStatusImages(trackStatusInfo?.trackStatuses, imageSets.ElementFiveMediumImages, mediumStatusImages.Images);
                                continue;
                            case StatusesDefinedType.Driver:
                                fillDevPrmsStatusImages(trackStatusInfo?.trackStatuses, imageSets.ElementFourMediumImages, mediumStatusImages.Images);
                                continue;
                            case StatusesDefinedType.Task:
                                fillDevPrmsStatusImages(trackStatusInfo?.trackStatuses, imageSets.ElementSixMediumImages, mediumStatusImages.Images);
                                continue;
                        }
                    }

                    fillDevPrmsStatusImages(trackStatusInfo?.trackStatuses, mediumStatusImages.Images, mediumStatusImages.Images);
                }
            }
        }

        private static void fillDevPrmsStatusImages(TrackStatuses[] trackStatusesArr, Images onImageCache, Images offImageCache)
        {
            if (trackStatusesArr == null || onImageCache == null || offImageCache == null)
                return;

            for (var i = 0; i < trackStatusesArr.Length; i++)
            {
                var trackStatus = trackStatusesArr[i];
                if (trackStatus.imageNames == null || ((GarraTix.UI.TrackStatuses)trackStatus).images != null)
                {
                    continue;
                }

                var images = new List<Image>(trackStatus.imageNames.Length);

                var imageNames = trackStatus.imageNames;
                for (var j = 0; j < imageNames.Length; j++)
                {
                    var imageName = imageNames[j];

                    Image image;
                    (trackStatus.onState ? onImageCache : offImageCache).TryGetValue(imageName, out image);
                    if (image != null)
                        images.Add(image);
                }

                ((GarraTix.UI.TrackStatuses)trackStatus).images = images.ToArray();
            }
        }
        #endregion Дополнительные данные поездок

        // Задание графических элементов статусов в рассчитанные данные
        public override void SetImages(IZennoDor shellProvider, DataArrays arrays, OnlineInfo onlineInfo)
        {
            base.SetImages(shellProvider, arrays, onlineInfo);

            var imageStorage = new ModuleImageSets(shellProvider);
            setStatusImagesInfo(arrays.tripPrmsGroupInfoArray, imageStorage);
            setStatusImagesInfo(arrays.tabularPrmsGroupChartInfoArray, imageStorage);
            setStatusImagesInfo(arrays.tabularPrmsGroupInfoArray, imageStorage);
            setStatusImagesInfo(arrays.finalPrmsGroupInfoArray, imageStorage);
            setStatusImagesInfo(arrays?.tripsInfo, imageStorage);                             // Поездки
            setStatusImagesInfo(onlineInfo?.finalStatuses?.Values.ToArray(), imageStorage);   // Итоговое состояние

            // Задание графических элементов в массивы значений одномерного параметра
            if (arrays.valArrays != null)
            {
                foreach (var prmPair in arrays.valArrays)
                {
                    setStatusImagesInfo(prmPair.Value, imageStorage);
                }
            }
        }

        #region Работа с сервером

        private string convertTimeSpanToString(TimeSpan ts)
        {
            string result = ts.ToString(@"hh\:mm\:ss");
            int days = (int)ts.TotalDays;
            if (days > 0)
            {
                result = $"{days}{str_days} " + result;
            }
            return result;
        }

        private void applyOnlineHandlers(OnlineHandlerSnapshot snapshot)
        {
            handlerOnlineInfoDict = snapshot.OnlineHandlers;
            snapshot.Shell.DeviceDataHandler.InvalidSources(SourceChangeType.ArrayOnlineComputing, snapshot.Shell.Guid);
        }

        private void queryServer(IZennoDor shellProvider, bool all, SettingsType types = default, ElementType element = ElementType.Module)
        {
            // Запомнить переданные изменения
            switch (element)
            {
                case ElementType.Module: changesSettingsType |= types; break;
                case ElementType.Device: changesConditions |= types; break;
                case ElementType.GeoFence: changesImplement |= types; break;
                case ElementType.Driver: changesGeoFences |= types; break;
                case ElementType.Implement: changesTrips |= types; break;
            }

            if (!worker.IsBusy)
            {
                var forceStart = all ||
                    changesSettingsType.HasFlag(SettingsType.Computing) ||
                    changesSettingsType.HasFlag(SettingsType.Prepared) ||
                    changesConditions.HasFlag(SettingsType.Computing) ||
                    changesConditions.HasFlag(SettingsType.Conditions) ||
                    changesConditions.HasFlag(SettingsType.ModuleIndividualTools) ||
                    changesConditions.HasFlag(SettingsType.ShortCommunication) ||
                    changesConditions.HasFlag(SettingsType.GroupTech) ||
                    changesImplement.HasFlag(SettingsType.Conditions) ||
                    changesImplement.HasFlag(SettingsType.GroupTech) ||
                    changesImplement.HasFlag(SettingsType.RightsObject) ||
                    changesImplement.HasFlag(SettingsType.ColorScheme) ||
                    changesImplement.HasFlag(SettingsType.MainColumns) ||
                    changesGeoFences.HasFlag(SettingsType.Conditions) ||
                    changesGeoFences.HasFlag(SettingsType.GroupTech) ||
                    changesGeoFences.HasFlag(SettingsType.RightsObject) ||
                    changesGeoFences.HasFlag(SettingsType.ColorScheme) ||
                    changesGeoFences.HasFlag(SettingsType.MainColumns) ||
                    changesTrips.HasFlag(SettingsType.Conditions) ||
                    changesTrips.HasFlag(SettingsType.GroupTech) ||
                    changesTrips.HasFlag(SettingsType.RightsObject) ||
                    changesTrips.HasFlag(SettingsType.ColorScheme) ||
                    changesTrips.HasFlag(SettingsType.MainColumns);

                runQuery(shellProvider, forceStart);
                this.changesSettingsType = this.changesConditions = this.changesImplement = this.changesGeoFences = this.changesTrips = default;
            }
            else
            {
                // Запись о том, что потребовался повторный запрос с сервера
                needToMarkRequest = true;
                worker.CancelAsync();
            }
        }

        private void runQuery(IZennoDor shellProvider, bool force)
        {
            needToMarkRequest = false;
            if (closed)
                return;

            if (changesConditions.HasFlag(SettingsType.OtherIdentity) || changesConditions.HasFlag(SettingsType.RightsObject))
            {
                handlerOnlineInfoDict = createHandlerOnlineInfoDict(shellProvider, handlerOnlineInfoDict);
                shellProvider.DeviceDataHandler.InvalidSources(SourceChangeType.ArrayOnlineComputing, shellProvider.Guid);
            }

            if (handlerOnlineInfoDict.Count > 0)
            {
                var mySettings = (ModComSettings)shellProvider.GetMySettings(SettingsType.Computing, ElementType.Module, Guid.Empty, InheritType.Default)[0];
                worker.RunWorkerAsync(new OnlineHandlerSnapshot(shellProvider, handlerOnlineInfoDict, force, mySettings.checkForMutualMotion));
            }

            var uiShell = (GarraTix.UI.IZennoDor)shellProvider;
            if (worker.IsBusy)
            {
                uiShell.SetOnlineText(str_Processing, null);
                uiShell.SetOnlineVisible(true);
                return;
            }

            uiShell.SetOnlineText(str_NoDevices, null);
            uiShell.SetOnlineVisible(false);
            uiShell.SetOnlinePosition(0);
        }

        private void BW_DoWork(object sender, DoWorkEventArgs e)
        {
            var bw = (BackgroundWorkerWithToken)sender;
            var args = (OnlineHandlerSnapshot)e.Argument;

            var lastPercent = 0;
            var processedCount = 0;
            var totalCount = args.OnlineHandlers.Count;
            var lastReportTick = Environment.TickCount;

            // Получение необходимых данных из онлайн-источников
            var onlineProps = args.IsAutomatic ? args.Shell.DeviceDataHandler.GetMCHPDataArrays(ImagesSize.Small, ImagesSize.Small, bw.CancellationToken) : null;
            var need2calcDict = onlineProps != null ? onlineProps.Item1 : null;
            var handlerIDSetByMapping = onlineProps != null ? onlineProps.Item2 : null;

            var calcCorr = (ModComSettings)shellProvider.GetMySettings(SettingsType.Computing, ElementType.Module, Guid.Empty, InheritType.Default)[0];

            int startTime = Environment.TickCount;
            int partitionSize = (int)Math.Min(Math.Ceiling((double)args.OnlineHandlers.Count / Environment.ProcessorCount), 25);
            var partitioner = Partitioner.Create(0, args.OnlineHandlers.Count, partitionSize);

            if (calcCorr.multithreadedOnlineInfo)
            {
                Parallel.ForEach(partitioner, new ParallelOptions() { MaxDegreeOfParallelism = Math.Max(1, Environment.ProcessorCount - 1) }, delegate (Tuple<int, int> range, ParallelLoopState pls)
                {
                    using (var aga2Obj = args.Shell.CreateAga2Obj(true))
                    {
                        int size = range.Item2 - range.Item1;
                        var requests = new GetOnlineInfoRequest[size];
                        int j = 0;

                        // Каждый поток работает со своей копией массивов данных
                        Dictionary<Guid, DataArrays> dataArrays = null;
                        if (need2calcDict != null)
                        {
                            dataArrays = new Dictionary<Guid, DataArrays>(need2calcDict.Count);
                            foreach (var pair in need2calcDict)
                            {
                                var arraysCopy = new DataArrays();
                                DataArrays.copy(pair.Value, arraysCopy);
                                dataArrays.Add(pair.Key, arraysCopy);
                            }
                        }

                        foreach (var element in args.OnlineHandlers.Skip(range.Item1).Take(size))
                        {
                            requests[j++] = new GetOnlineInfoRequest(element.Key, aga2Obj, element.Value.onlineInfoArray, dataArrays, handlerIDSetByMapping);
                        }

                        Dictionary<Guid, List<OnlineInfo>> newInfoArrayDict;

                        newInfoArrayDict = args.Shell.DeviceDataHandler.GetOnlineInfo(requests, args.IsEnabled, ref args.IsConnected, null, default, false);
                        foreach (var element in args.OnlineHandlers.Skip(range.Item1).Take(size))
                        {
                            newInfoArrayDict.TryGetValue(element.Key, out var newInfoList);

                            element.Value.onlineInfoArray = newInfoList != null && newInfoList.Any() ? newInfoList.ToArray() : null;
                        }

                        lock (bw)
                        {
                            processedCount += size;

                            var percent = 100 * processedCount / totalCount;
                            bool isTimerUpdated = args.IsConnected && Environment.TickCount - lastReportTick > 3000;
                            if (isTimerUpdated)
                            {
                                args.IsConnected = false;
                                lastReportTick = Environment.TickCount;
                            }
                            if ((lastPercent != percent) || isTimerUpdated)
                            {
                                lastPercent = percent;
                                bw.ReportProgress(percent, new SnapshotContext(args, isTimerUpdated));
                            }
                        }

                        if (bw.CancellationToken.IsCancellationRequested)
                        {
                            pls.Stop();
                        }
                    }
                });
            }
            else
            {
                using (var aga2Obj = args.Shell.CreateAga2Obj(true))
                {
                    foreach (var range in partitioner.GetDynamicPartitions())
                    {
                        int size = range.Item2 - range.Item1;
                        var requests = new GetOnlineInfoRequest[size];
                        int j = 0;
                        foreach (var element in args.OnlineHandlers.Skip(range.Item1).Take(size))
                        {
                            requests[j++] = new GetOnlineInfoRequest(element.Key, aga2Obj, element.Value.onlineInfoArray, need2calcDict, handlerIDSetByMapping);
                        }

                        Dictionary<Guid, List<OnlineInfo>> newInfoArrayDict;

                        newInfoArrayDict = args.Shell.DeviceDataHandler.GetOnlineInfo(requests, args.IsEnabled, ref args.IsConnected, null, default, false);
                        foreach (var element in args.OnlineHandlers.Skip(range.Item1).Take(size))
                        {
                            newInfoArrayDict.TryGetValue(element.Key, out var newInfoList);

                            element.Value.onlineInfoArray = newInfoList != null && newInfoList.Any() ? newInfoList.ToArray() : null;
                        }

                        processedCount += size;

                        var percent = 100 * processedCount / totalCount;
                        bool isTimerUpdated = args.IsConnected && Environment.TickCount - lastReportTick > 3000;
                        if (isTimerUpdated)
                        {
                            args.IsConnected = false;
                            lastReportTick = Environment.TickCount;
                        }
                        if ((lastPercent != percent) || isTimerUpdated)
                        {
                            lastPercent = percent;
                            bw.ReportProgress(percent, new SnapshotContext(args, isTimerUpdated));
                        }

                        if (bw.CancellationToken.IsCancellationRequested)
                        {
                            break;
                        }
                    }
                }
            }

            var time = Environment.TickCount - startTime;
            GlobalSettings.LogDebug($"[{nameof(BW_DoWork)}] multithreadedOnlineInfo: {calcCorr.multithreadedOnlineInfo}. Потраченное время: {time}");

            if (bw.CancellationToken.IsCancellationRequested)
            {
                if (closed)
                    e.Cancel = true;
            }
            else
            {
                var onlineArray = args.OnlineHandlers.Where(x => x.Value.onlineInfoArray != null).SelectMany(x => x.Value.onlineInfoArray.Where(o => o.binFormatType == BinFormatType.TrackReal));
                if (onlineArray.Count() > 0)
                    args.PrimaryWindow = new TimeWindow(onlineArray.Count(), TimeSpan.FromSeconds(onlineArray.Average(o => o.finalFields.TrackingTime.TotalSeconds)), TimeSpan.FromSeconds(onlineArray.Average(o => o.finalFields.CrdTrackingTime.TotalSeconds)));

                var onlineArraySim = args.OnlineHandlers.Where(x => x.Value.onlineInfoArray != null).SelectMany(x => x.Value.onlineInfoArray.Where(o => o.binFormatType == BinFormatType.TrackImitat));
                if (onlineArraySim.Count() > 0)
                    args.SecondaryWindow = new TimeWindow(onlineArraySim.Count(), TimeSpan.FromSeconds(onlineArraySim.Average(o => o.finalFields.TrackingTime.TotalSeconds)), TimeSpan.FromSeconds(onlineArraySim.Average(o => o.finalFields.CrdTrackingTime.TotalSeconds)));
            }

            e.Result = args;
        }

        private void BW_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            var exp = (SnapshotContext)e.UserState;
            ((GarraTix.UI.IZennoDor)exp.Snapshot.Shell).SetOnlinePosition(e.ProgressPercentage);

            if (exp.IsActive)
            {
                applyOnlineHandlers(exp.Snapshot);
            }
        }

        private void BW_ProgressChanged2(object sender, ProgressChangedEventArgs e)
        {
            var exp = (SnapshotContext)e.UserState;
            ((GarraTix.UI.IZennoDor)exp.Snapshot.Shell).SetOnlinePosition(e.ProgressPercentage);

            if (exp.IsActive)
            {
                applyOnlineHandlers(exp.Snapshot);
            }
        }

        private void BW_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
                return;

            var snapshot = (OnlineHandlerSnapshot)e.Result;
            IZennoDor shellProvider = snapshot.Shell;

            // Если во время работы потребовался повторный запрос
            if (needToMarkRequest)
            {
                var forceStart = snapshot.IsEnabled ||
                    changesSettingsType.HasFlag(SettingsType.Computing) ||
                    changesSettingsType.HasFlag(SettingsType.Prepared) ||
                    changesConditions.HasFlag(SettingsType.Conditions) ||
                    changesConditions.HasFlag(SettingsType.ModuleIndividualTools) ||
                    changesConditions.HasFlag(SettingsType.ShortCommunication) ||
                    changesConditions.HasFlag(SettingsType.GroupTech) ||
                    changesImplement.HasFlag(SettingsType.Conditions) ||
                    changesImplement.HasFlag(SettingsType.GroupTech) ||
                    changesImplement.HasFlag(SettingsType.RightsObject) ||
                    changesImplement.HasFlag(SettingsType.ColorScheme) ||
                    changesImplement.HasFlag(SettingsType.MainColumns) ||
                    changesGeoFences.HasFlag(SettingsType.Conditions) ||
                    changesGeoFences.HasFlag(SettingsType.GroupTech) ||
                    changesGeoFences.HasFlag(SettingsType.RightsObject) ||
                    changesGeoFences.HasFlag(SettingsType.ColorScheme) ||
                    changesGeoFences.HasFlag(SettingsType.MainColumns) ||
                    changesTrips.HasFlag(SettingsType.Conditions) ||
                    changesTrips.HasFlag(SettingsType.GroupTech) ||
                    changesTrips.HasFlag(SettingsType.RightsObject) ||
                    changesTrips.HasFlag(SettingsType.ColorScheme) ||
                    changesTrips.HasFlag(SettingsType.MainColumns);

                runQuery(shellProvider, forceStart);
                return;
            }

            if (snapshot.IsConnected)
            {
                applyOnlineHandlers(snapshot);
            }

            string text = null;
            if (snapshot.PrimaryWindow != null)
            {
                text += string.Format("{0}: {1}" + Environment.NewLine +
                                      "    {2}: {3}" + Environment.NewLine +
                                      "    {4}: {5}" + Environment.NewLine + "",
                                      str_TotalSourcesNumber, snapshot.PrimaryWindow.Index,
                                      str_MeanTrackingTime, convertTimeSpanToString(snapshot.PrimaryWindow.Start),
                                      str_MeanCrdTrackingTime, convertTimeSpanToString(snapshot.PrimaryWindow.End));
            }
            if (snapshot.SecondaryWindow != null)
            {
                if (text != null)
                {
                    text = text + Environment.NewLine + Environment.NewLine;
                }
                text += string.Format("{0} (имитация): {1}" + Environment.NewLine +
                                      "    {2}: {3}" + Environment.NewLine +
                                      "    {4}: {5}" + Environment.NewLine + "",
                                      str_TotalSourcesNumber, snapshot.SecondaryWindow.Index,
                                      str_MeanTrackingTime, convertTimeSpanToString(snapshot.SecondaryWindow.Start),
                                      str_MeanCrdTrackingTime, convertTimeSpanToString(snapshot.SecondaryWindow.End));
            }

            var uiShell = (GarraTix.UI.IZennoDor)shellProvider;
            uiShell.SetOnlineText(str_Done, text);
            uiShell.SetOnlineVisible(false);
            uiShell.SetOnlinePosition(0);
        }
        #endregion Работа с сервером
#endif
    }
}
