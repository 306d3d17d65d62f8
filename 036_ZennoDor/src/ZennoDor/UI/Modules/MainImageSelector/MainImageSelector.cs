/*
 * Keeps fifteen icon collections, one per size (small, medium, large) for each of five element
 * kinds (devices, geofences, drivers, implements, tasks), and rebuilds them when module-common
 * settings are fired. The host calls FireChanges, which fetches the previous and current
 * ModComSettings and hands them to UpdateImages. UpdateImages first snapshots the current
 * collections, folders and previous sizes, and decides per kind whether the icon modification time
 * moved. It then lets the UI shell replace each collection field through ref parameters.
 * GetModuleControls returns the settings sheets, passing the large collections to the group sheet,
 * and keeps the first shell provider it receives; GetImageCollectionsByElement reads the fields
 * back as a small, medium, large triple.
 */
using GarraTix.Extenders;
using GarraTix.UI;
using ZennoDor.Modules.MainImageSelector;
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GarraTix;

namespace ZennoDor.UI.Modules.MainImageSelector
{
    /// <inheritdoc/>
    public sealed class MainImageSelector : global::ZennoDor.Modules.MainImageSelector.MainImageSelector, global::GarraTix.UI.IAutoGRAPHModule
    {
        #region public fields
        /// <summary>
        /// holds <see cref="ImageCollection"/> for device icons with size <see cref="MainImageSelectorConstants.DEFAULT_SMALL_IMAGES_SIZE"/>
        /// </summary>
        public ImageCollection smallDeviceImages;

        /// <summary>
        /// holds <see cref="ImageCollection"/> for device icons with size <see cref="MainImageSelectorConstants.DEFAULT_MEDIUM_IMAGES_SIZE"/>
        /// </summary>
        public ImageCollection mediumDeviceImages;

        /// <summary>
        /// holds <see cref="ImageCollection"/> for device icons with size <see cref="MainImageSelectorConstants.DEFAULT_LARGE_IMAGES_SIZE"/>
        /// </summary>
        public ImageCollection largeDeviceImages;

        /// <summary>
        /// holds <see cref="ImageCollection"/> for geofence icons with size <see cref="MainImageSelectorConstants.DEFAULT_SMALL_IMAGES_SIZE"/>
        /// </summary>
        public ImageCollection smallGeoFenceImages;

        /// <summary>
        /// holds <see cref="ImageCollection"/> for geofence icons with size <see cref="MainImageSelectorConstants.DEFAULT_MEDIUM_IMAGES_SIZE"/>
        /// </summary>
        public ImageCollection mediumGeoFenceImages;

        /// <summary>
        /// holds <see cref="ImageCollection"/> for geofence icons with size <see cref="MainImageSelectorConstants.DEFAULT_LARGE_IMAGES_SIZE"/>
        /// </summary>
        public ImageCollection largeGeoFenceImages;

        /// <summary>
        /// holds <see cref="ImageCollection"/> for driver icons with size <see cref="MainImageSelectorConstants.DEFAULT_SMALL_IMAGES_SIZE"/>
        /// </summary>
        public ImageCollection smallDriverImages;

        /// <summary>
        /// holds <see cref="ImageCollection"/> for driver icons with size <see cref="MainImageSelectorConstants.DEFAULT_MEDIUM_IMAGES_SIZE"/>
        /// </summary>
        public ImageCollection mediumDriverImages;

        /// <summary>
        /// holds <see cref="ImageCollection"/> for driver icons with size <see cref="MainImageSelectorConstants.DEFAULT_LARGE_IMAGES_SIZE"/>
        /// </summary>
        public ImageCollection largeDriverImages;

        /// <summary>
        /// holds <see cref="ImageCollection"/> for implement icons with size <see cref="MainImageSelectorConstants.DEFAULT_SMALL_IMAGES_SIZE"/>
        /// </summary>
        public ImageCollection smallImplementImages;

        /// <summary>
        /// holds <see cref="ImageCollection"/> for implement icons with size <see cref="MainImageSelectorConstants.DEFAULT_MEDIUM_IMAGES_SIZE"/>
        /// </summary>
        public ImageCollection mediumImplementImages;

        /// <summary>
        /// holds <see cref="ImageCollection"/> for implement icons with size <see cref="MainImageSelectorConstants.DEFAULT_LARGE_IMAGES_SIZE"/>
        /// </summary>
        public ImageCollection largeImplementImages;

        /// <summary>
        /// holds <see cref="ImageCollection"/> for task icons with size <see cref="global::ZennoDor.Modules.MainImageSelector.MainImageSelectorConstants.DEFAULT_SMALL_IMAGES_SIZE"/>
        /// </summary>
        public ImageCollection smallTaskImages;

        /// <summary>
        /// holds <see cref="ImageCollection"/> for task icons with size <see cref="global::ZennoDor.Modules.MainImageSelector.MainImageSelectorConstants.DEFAULT_MEDIUM_IMAGES_SIZE"/>
        /// </summary>
        public ImageCollection mediumTaskImages;

        /// <summary>
        /// holds <see cref="ImageCollection"/> for task icons with size <see cref="global::ZennoDor.Modules.MainImageSelector.MainImageSelectorConstants.DEFAULT_LARGE_IMAGES_SIZE"/>
        /// </summary>
        public ImageCollection largeTaskImages;
        #endregion
        /// <summary>
        /// <para/> path of the devices directory.
        /// </summary>
        public string devicesFolder = $"Devices";

        /// <summary>
        /// <para/> path of the geo fences directory.
        /// </summary>
        public string geoFencesFolder = $"GeoFences";

        /// <summary>
        /// <para/> path of the drivers directory.
        /// </summary>
        public string driversFolder = $"Drivers";

        /// <summary>
        /// <para/> path of the implementations directory.
        /// </summary>
        public string implementsFolder = $"Implements";

        /// <summary>
        /// <para/> path of the tasks directory.
        /// </summary>
        public string tasksFolder = $"Tasks";
        /// <summary>
        /// Adds no setup of its own, so all fifteen collection fields start null and stay null
        /// until UpdateImages has run.
        /// </summary>
        public MainImageSelector() : base()
        {
        }

        /// <summary>
        /// Explicit interface member with an empty body: server log messages reach this module and
        /// are dropped without touching any of its state.
        /// </summary>
        void global::GarraTix.UI.IAutoGRAPHModule.ServerLog(global::GarraTix.UI.IZennoDor shellProvider, global::GarraTix.ServerLog serverMsg, HostSetting server, Guid senderGuid)
        {

        }

        /// <inheritdoc/>
        public ModuleControl[] GetModuleControls(global::GarraTix.UI.IZennoDor baseShellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject,
             object grpComSettingsObject, object elmComSettingsObject)
        {
            // Only the first provider sticks: once the inherited field is set, later calls passing
            // a different provider leave it unchanged. The parameter has the same name as the
            // field, so the this. prefix is what tells them apart.
            if (this.baseShellProvider == null)
                this.baseShellProvider = baseShellProvider;

            // Only two combinations yield controls. Any other settings type, or a matching type
            // with a non-matching element, breaks out of the switch and reaches the null return
            // below.
            switch (type)
            {
                case SettingsType.ModCom:
                    // The sizes sheet belongs only to the module's common page; ModCom requests
                    // for a specific element kind get null.
                    if(element == ElementType.Common)
                        return new ModuleControl[] { new MainImageSelectorModComOptSizesSheet() };
                    break;
                case SettingsType.CommonSettings: // the elements form's group page (its option type, as 035 fillSettingsLists gives it)
                    // The range test compares the enum's underlying values, so it admits Device,
                    // Task and every member declared between them, and each of those gets this
                    // sheet.
                    if (element >= ElementType.Device && element <= ElementType.Task)
                        return new ModuleControl[]
                        {
                            new MainImageSelectorGrpComOptSheet()
                            {
                                // The sheet receives the caller's provider and the requested
                                // element, plus the large collections of all five kinds rather
                                // than only the matching one. If UpdateImages has not run yet,
                                // these fields are still null.
                                ZennoDor = baseShellProvider,
                                ElementType = element,
                                TypeTwoImages = largeDeviceImages,
                                TypeThreeImages = largeGeoFenceImages,
                                TypeFourImages = largeDriverImages,
                                TypeFiveImages = largeImplementImages,
                                TypeSixImages = largeTaskImages
                            }
                        };
                    break;
            }
            // Callers get null here rather than an empty array, so they must check for null before
            // iterating.
            return null;
        }

        /// <inheritdoc/>
        public override void FireChanges(global::GarraTix.IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            // Changes for any other element kind are ignored, so only Common or Module
            // notifications can trigger an image rebuild.
            switch (element)
            {
                case ElementType.Common:
                case ElementType.Module: // the host fires a module's own settings as Common at Module (037's twin reads them so)
                    // HasFlag lets one notification carry several settings types; either ModCom or
                    // Common on its own is enough to rebuild.
                    if (types.HasFlag(SettingsType.ModCom) || types.HasFlag(SettingsType.Common))
                    {
                        // The previous settings are optional. A null result, an empty array, or a
                        // first entry of another type all become a null prevComSettings, which
                        // UpdateImages treats as a first load.
                        var prevSet = previousSettings.getMyPrevSettings(SettingsType.ModCom, ElementType.Common);
                        // The current settings, unlike the previous ones, are indexed and cast
                        // directly. GetMySettings must therefore return at least one entry, and
                        // that entry must be a ModComSettings, or this line throws.
                        UpdateImages(shellProvider, prevSet != null && prevSet.Length >= 1 ? prevSet[0] as ModComSettings : null, (ModComSettings)shellProvider.GetMySettings(SettingsType.ModCom, ElementType.Common)[0]);
                    }
                    break;
            }
        }

        /// <summary>
        /// This method manages the updating of the imageCollections created in the main image selector function.
        /// </summary>
        /// <param name="shellProvider">provider to important methods of the shell</param>
        /// <param name="prevComSettings">previous module-common settings</param>
        /// <param name="comSettings">current module-common settings</param>
        public void UpdateImages(global::GarraTix.IZennoDor shellProvider, ModComSettings prevComSettings, ModComSettings comSettings)
        {
            // The defaults describe a first load: Size.Empty for each previous size, null for each
            // previous folder and collection, and false for each update flag. These values reach
            // updateImageCollections unchanged when prevComSettings is null.
            Size prevSmallImagesSize  = Size.Empty, prevMediumImagesSize = Size.Empty, prevLargeImagesSize = Size.Empty;
            string prevDevicesFolder = null, prevGeoFencesFolder = null, prevDriversFolder = null, prevImplementsFolder = null, prevTasksFolder = null;
            ImageCollection prevSmallDeviceImages = null, prevMediumDeviceImages = null, prevLargeDeviceImages = null;
            ImageCollection prevSmallGeoFenceImages = null, prevMediumGeoFenceImages = null, prevLargeGeoFenceImages = null;
            ImageCollection prevSmallDriverImages = null, prevMediumDriverImages = null, prevLargeDriverImages = null;
            ImageCollection prevSmallImplementImages = null, prevMediumImplementImages = null, prevLargeImplementImages = null;
            ImageCollection prevSmallTaskImages = null, prevMediumTaskImages = null, prevLargeTaskImages = null;
            bool doUpdateDeviceImages = false, doUpdateGeoFenceImages = false, doUpdateDriverImages = false, doUpdateImplementImages = false, doUpdateTaskImages = false;
            if (prevComSettings != null)
            {
                // The current collections are captured before the calls below, because those calls
                // receive the fields by ref and may assign new collections to them. The locals
                // keep the references held before that happens.
                prevSmallDeviceImages = smallDeviceImages;
                prevMediumDeviceImages = mediumDeviceImages;
                prevLargeDeviceImages = largeDeviceImages;
                prevSmallGeoFenceImages = smallGeoFenceImages;
                prevMediumGeoFenceImages = mediumGeoFenceImages;
                prevLargeGeoFenceImages = largeGeoFenceImages;
                prevSmallDriverImages = smallDriverImages;
                prevMediumDriverImages = mediumDriverImages;
                prevLargeDriverImages = largeDriverImages;
                prevSmallImplementImages = smallImplementImages;
                prevMediumImplementImages = mediumImplementImages;
                prevLargeImplementImages = largeImplementImages;
                prevSmallTaskImages = smallTaskImages;
                prevMediumTaskImages = mediumTaskImages;
                prevLargeTaskImages = largeTaskImages;

                // Each flag compares only that kind's last-modification time. Example: if only
                // taskIconsLastModificationTime differs between the two settings objects,
                // doUpdateTaskImages becomes true and the other four flags stay false.
                doUpdateDeviceImages = !comSettings.deviceIconsLastModificationTime.Equals(prevComSettings.deviceIconsLastModificationTime);
                doUpdateGeoFenceImages = !comSettings.geoFenceIconsLastModificationTime.Equals(prevComSettings.geoFenceIconsLastModificationTime);
                doUpdateDriverImages = !comSettings.driverIconsLastModificationTime.Equals(prevComSettings.driverIconsLastModificationTime);
                doUpdateImplementImages = !comSettings.implementIconsLastModificationTime.Equals(prevComSettings.implementIconsLastModificationTime);
                doUpdateTaskImages = !comSettings.taskIconsLastModificationTime.Equals(prevComSettings.taskIconsLastModificationTime);

                // The previous folders are read from the same fields that are passed as current
                // folders below, and nothing in between assigns them. Each call therefore sees
                // identical current and previous folder values.
                prevDevicesFolder = devicesFolder;
                prevGeoFencesFolder = geoFencesFolder;
                prevDriversFolder = driversFolder;
                prevImplementsFolder = implementsFolder;
                prevTasksFolder = tasksFolder;
                // The previous sizes come from prevComSettings while the current sizes come from
                // comSettings, so a size change reaches every call as a differing pair. Example:
                // small going from 16x16 to 24x24 passes 24x24 as current and 16x16 as previous to
                // all five calls.
                prevSmallImagesSize = prevComSettings.smallImagesSize2;
                prevMediumImagesSize = prevComSettings.mediumImagesSize2;
                prevLargeImagesSize = prevComSettings.largeImagesSize2;
            }

            // This cast throws InvalidCastException if the provider handed to FireChanges does not
            // also implement the UI interface.
            var uiShellProvider = (global::GarraTix.UI.IZennoDor)shellProvider;

            // Each call passes the folder pair and, for each of the three sizes, the current and
            // previous size, the field by ref and its snapshot. It also passes a fresh dictionary
            // of built-in images under fixed keys, then the kind's update flag. The dictionary is
            // built anew for every call, so no two kinds share one instance.
            uiShellProvider.updateImageCollections(devicesFolder, prevDevicesFolder,
                            comSettings.smallImagesSize2, prevSmallImagesSize, ref smallDeviceImages, prevSmallDeviceImages,
                            comSettings.mediumImagesSize2, prevMediumImagesSize, ref mediumDeviceImages, prevMediumDeviceImages,
                            comSettings.largeImagesSize2, prevLargeImagesSize, ref largeDeviceImages, prevLargeDeviceImages,
                            new Dictionary<string, Image>()
                            {
                                { MainImageSelectorConstants.DEFAULT_NEW_IMAGE_KEY, MainImageSelectorResource.ThirdImage },
                                { MainImageSelectorConstants.DEFAULT_DELETE_IMAGE_KEY, MainImageSelectorResource.FirstImage },
                            },
                            doUpdateDeviceImages);

            // Same shape as the device call; only the folder, the three geofence fields with their
            // snapshots, and doUpdateGeoFenceImages differ.
            uiShellProvider.updateImageCollections(geoFencesFolder, prevGeoFencesFolder,
                comSettings.smallImagesSize2, prevSmallImagesSize, ref smallGeoFenceImages, prevSmallGeoFenceImages,
                comSettings.mediumImagesSize2, prevMediumImagesSize, ref mediumGeoFenceImages, prevMediumGeoFenceImages,
                comSettings.largeImagesSize2, prevLargeImagesSize, ref largeGeoFenceImages, prevLargeGeoFenceImages,
                new Dictionary<string, Image>()
                {
                    { MainImageSelectorConstants.DEFAULT_NEW_IMAGE_KEY, MainImageSelectorResource.ThirdImage },
                    { MainImageSelectorConstants.DEFAULT_DELETE_IMAGE_KEY, MainImageSelectorResource.FirstImage },
                },
                doUpdateGeoFenceImages);

            // Same shape again, now for the driver folder, fields, snapshots and flag.
            uiShellProvider.updateImageCollections(driversFolder, prevDriversFolder,
                            comSettings.smallImagesSize2, prevSmallImagesSize, ref smallDriverImages, prevSmallDriverImages,
                            comSettings.mediumImagesSize2, prevMediumImagesSize, ref mediumDriverImages, prevMediumDriverImages,
                            comSettings.largeImagesSize2, prevLargeImagesSize, ref largeDriverImages, prevLargeDriverImages,
                            new Dictionary<string, Image>()
                            {
                                { MainImageSelectorConstants.DEFAULT_NEW_IMAGE_KEY, MainImageSelectorResource.ThirdImage },
                                { MainImageSelectorConstants.DEFAULT_DELETE_IMAGE_KEY, MainImageSelectorResource.FirstImage },
                            },
                            doUpdateDriverImages);

            // Same shape again, now for the implement folder, fields, snapshots and flag.
            uiShellProvider.updateImageCollections(implementsFolder, prevImplementsFolder,
                            comSettings.smallImagesSize2, prevSmallImagesSize, ref smallImplementImages, prevSmallImplementImages,
                            comSettings.mediumImagesSize2, prevMediumImagesSize, ref mediumImplementImages, prevMediumImplementImages,
                            comSettings.largeImagesSize2, prevLargeImagesSize, ref largeImplementImages, prevLargeImplementImages,
                            new Dictionary<string, Image>()
                            {
                                { MainImageSelectorConstants.DEFAULT_NEW_IMAGE_KEY, MainImageSelectorResource.ThirdImage },
                                { MainImageSelectorConstants.DEFAULT_DELETE_IMAGE_KEY, MainImageSelectorResource.FirstImage },
                            },
                            doUpdateImplementImages);

            // Tasks are the only kind whose dictionary has a third entry, under
            // DEFAULT_COPY_IMAGE_KEY, in addition to the new and delete entries every kind gets.
            uiShellProvider.updateImageCollections(tasksFolder, prevTasksFolder,
                            comSettings.smallImagesSize2, prevSmallImagesSize, ref smallTaskImages, prevSmallTaskImages,
                            comSettings.mediumImagesSize2, prevMediumImagesSize, ref mediumTaskImages, prevMediumTaskImages,
                            comSettings.largeImagesSize2, prevLargeImagesSize, ref largeTaskImages, prevLargeTaskImages,
                            new Dictionary<string, Image>()
                            {
                                { MainImageSelectorConstants.DEFAULT_NEW_IMAGE_KEY, MainImageSelectorResource.ThirdImage },
                                { MainImageSelectorConstants.DEFAULT_DELETE_IMAGE_KEY, MainImageSelectorResource.FirstImage },
                                { MainImageSelectorConstants.DEFAULT_COPY_IMAGE_KEY, MainImageSelectorResource.FourthImage },
                            },
                            doUpdateTaskImages);
        }

        /// <summary>
        /// Returns a new three-element array on each call, ordered small, medium, large. Example:
        /// ElementType.Driver gives { smallDriverImages, mediumDriverImages, largeDriverImages },
        /// while an element outside the five kinds, such as Common, gives three nulls. Indexes 0 to
        /// 2 are therefore always valid, but entries can be null, as they also are for any kind
        /// before UpdateImages has filled it.
        /// </summary>
        internal ImageCollection[] GetImageCollectionsByElement(ElementType e) => e switch
        {
            ElementType.Device => new ImageCollection[] { smallDeviceImages, mediumDeviceImages, largeDeviceImages },
            ElementType.GeoFence => new ImageCollection[] { smallGeoFenceImages, mediumGeoFenceImages, largeGeoFenceImages },
            ElementType.Driver => new ImageCollection[] { smallDriverImages, mediumDriverImages, largeDriverImages },
            ElementType.Implement => new ImageCollection[] { smallImplementImages, mediumImplementImages, largeImplementImages },
            ElementType.Task => new ImageCollection[] { smallTaskImages, mediumTaskImages, largeTaskImages },
            _ => new ImageCollection[3]
        };
    }
}
