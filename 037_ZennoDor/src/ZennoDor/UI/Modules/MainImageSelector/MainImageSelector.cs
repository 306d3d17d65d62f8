/*
 * Plugs the main-image selector into the shell. It supplies settings sheets, and it rebuilds the
 * icon collections for each element type whenever the global common settings change. FireChanges
 * reads the previous and current ModComSettings and hands both to UpdateImages. UpdateImages asks
 * the shell to refresh the small, medium and large collections for each of the five element types,
 * and the shell writes the results back into this object's fields by ref. GetModuleControls and
 * GetImageCollections then read those shared fields, so they hold null until UpdateImages has run
 * at least once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ZennoDor.Modules;
using ZennoDor.Modules.MainImageSelector;
using GarraTix;
using GarraTix.UI;
using GarraTix.Extenders;
using ZennoDor.UI.Modules;
using ZennoDor.UI.Modules.MainImageSelector;


namespace ZennoDor.UI.Modules.MainImageSelector
{
    /// <summary>
    /// Adds the shell-facing members to the base selector: settings sheets, change handling and the
    /// per-type, per-size image collection fields.
    /// </summary>
    public sealed class MainImageSelector : ZennoDor.Modules.MainImageSelector.MainImageSelector, GarraTix.UI.IAutoGRAPHModule
    {
        /// <summary>
        /// Does nothing, so server log events have no effect on this module.
        /// </summary>
        void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shell, GarraTix.UI.ServerLog serverLogs, HostSetting currentHostSetting, Guid senderGuid) { }
        /// <summary>
        /// Provides ModuleControl[] to AutoGRAPH Shell to use on settings dialog.
        /// </summary>
        /// <param name="baseShellProvider">Gets provider of AutoGRAPH.</param>
        /// <param name="type">Gets settings type.<seealso cref="GarraTix.SettingsType"/></param>
        /// <param name="element">Gets element type.<seealso cref="GarraTix.ElementType"/></param>
        /// <param name="flags">Gets controls flags.<seealso cref="GarraTix.UI.ModuleControlsFlags"/></param>
        /// <param name="modComSettingsObject">Gets Common Module Settings object to send to existing controls.</param>
        /// <param name="modIndSettingsObject">Gets Indepandent Module Setts object to send to existing controls.</param>
        /// <param name="grpComSettingsObject">Gets Common Group Settings object to send to exiting controls.</param>
        /// <param name="elmComSettingsObject">Gets Common Element Settings object to send to existing controls.</param>
        /// <returns>Returns module sheets to AutoGRAPH Shell.<seealso cref="GarraTix.UI.ModuleControl[]"/></returns>
        public ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor baseShellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            // Keeps only the first provider it receives. The sheet built below uses the parameter,
            // so a later call with a different provider still reaches that sheet.
            if (this.baseShellProvider == null) this.baseShellProvider = baseShellProvider;

            // Only group-common and common settings get sheets. Every other settings type falls
            // through to the final null.
            if (type == SettingsType.GroupCommon)
            {
                switch (element)
                {
                    // The five element types that own icon collections share one sheet. Any other
                    // element under GroupCommon returns null.
                    case ElementType.Device:
                    case ElementType.GeoFence:
                    case ElementType.Driver:
                    case ElementType.Implement:
                    case ElementType.Task:
                        {
                            ModuleControl[] moduleControls = new ModuleControl[1];
                            // The sheet gets the large collection of all five types, not just the
                            // current element's, and it gets the objects held at this moment. If
                            // UpdateImages later replaces a field by ref, a sheet already built
                            // keeps the older collection.
                            MainImageSelectorGrpComOptSheet mainImageSelectorGrpComOptSheet = new MainImageSelectorGrpComOptSheet
                            {
                                ShellHost = baseShellProvider,
                                CurrentElementType = element,
                                ImagesForType2 = largeDeviceImages,
                                ImagesForType3 = largeGeoFenceImages,
                                ImagesForType4 = largeDriverImages,
                                ImagesForType5 = largeImplementImages,
                                ImagesForType6 = largeTaskImages
                            };
                            moduleControls[0] = mainImageSelectorGrpComOptSheet;
                            return moduleControls;
                        }
                }

                return null;
            }
            else if (type == SettingsType.Common)
            {
                // Image sizes are global, so the sizes sheet appears only for the Global element.
                if (element == ElementType.Global) return new ModuleControl[] { new MainImageSelectorModComOptSizesSheet() };
                else return null;
            }

            return null;
        }
        /// <summary>
        /// Actives when settings of module are changed.
        /// </summary>
        /// <param name="shellProvider">Gets the interface that provides AutoGRAPH to module.</param>
        /// <param name="types">Gets the type of setting that is changed.<seealso cref="GarraTix.SettingsType"/></param>
        /// <param name="element">Gets the element type.<seealso cref="GarraTix.ElementType"/></param>
        /// <param name="previousSettings">Gets previous settings of the module.<seealso cref="GarraTix.PrevSettingsDelegates"/></param>
        /// <param name="senderGuid">Gets the guid of sender that has changed settings.</param>
        public override void FireChanges(GarraTix.IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            // Only global common changes matter, because sizes and icon modification times live in
            // the global ModComSettings.
            switch (element)
            {
                case ElementType.Global:
                {
                    if (types.HasFlag(SettingsType.Common))
                    {
                            // Reads the module's own global common settings from before the
                            // change, using an all-default Guid and InheritType.Own.
                            IAutoGRAPHSettings[] allModSet = previousSettings.getMyPrevSettings.Invoke(SettingsType.Common, ElementType.Global, new Guid(), InheritType.Own);
                            // A null or empty array, or an entry that is not a ModComSettings,
                            // yields null here. UpdateImages then treats the call as a first build
                            // with no old sizes or collections.
                            ModComSettings prevComSettings = (allModSet == null || allModSet.Length < 1) ? null : allModSet[0] as ModComSettings;
                            allModSet = shellProvider.GetMySettings(SettingsType.Common, ElementType.Global, new Guid(), InheritType.Own);
                            // The current settings use a direct cast of the first element, unlike
                            // the guarded read above. A non-ModComSettings entry throws
                            // InvalidCastException, and an empty array throws
                            // IndexOutOfRangeException.
                            ModComSettings newComSettings = (ModComSettings)allModSet[0];
                            UpdateImages(shellProvider, prevComSettings, newComSettings);
                    }
                    break;
                }
            }
        }
        /// <summary>
        /// Rebuilds all fifteen collections through the shell, one call per element type, passing
        /// new and old sizes, paths, collections and a delete flag. The defaults (empty sizes, null
        /// paths and collections, false flags) describe a first build. They are replaced only when
        /// previous settings exist.
        /// </summary>
        public void UpdateImages(GarraTix.IZennoDor shellProvider, ModComSettings prevComSettings, ModComSettings comSettings)
        {
            Size ss = Size.Empty, ms = Size.Empty, ls = Size.Empty;
            bool delete_d = false, delete_g = false, delete_r = false, delete_i = false, delete_t = false;
            string path_d = null, path_g = null, path_r = null, path_i = null, path_t = null;
            ImageCollection sd = null, sg = null, sr = null, si = null, st = null;
            ImageCollection md = null, mg = null, mr = null, mi = null, mt = null;
            ImageCollection ld = null, lg = null, lr = null, li = null, lt = null;

            // The old collections are copied into locals before any call below. Each call
            // reassigns its fields through ref, and without these copies the shell would have no
            // reference to the collections being replaced.
            if (prevComSettings != null)
            {
                ss = prevComSettings.smallImagesSize2;
                ms = prevComSettings.mediumImagesSize2;
                ls = prevComSettings.largeImagesSize2;
                // A delete flag is true only when that type's icon modification time changed. For
                // example, if only the device time differs, delete_d is true and the other four
                // flags stay false.
                delete_d = prevComSettings.deviceIconsLastModificationTime != comSettings.deviceIconsLastModificationTime;
                delete_g = prevComSettings.geoFenceIconsLastModificationTime != comSettings.geoFenceIconsLastModificationTime;
                delete_r = prevComSettings.driverIconsLastModificationTime != comSettings.driverIconsLastModificationTime;
                delete_i = prevComSettings.implementIconsLastModificationTime != comSettings.implementIconsLastModificationTime;
                delete_t = prevComSettings.taskIconsLastModificationTime != comSettings.taskIconsLastModificationTime;
                // The old path is the same folder field as the new one, because the folders never
                // change here. A first build passes null instead.
                path_d = devicesFolder;
                path_g = geoFencesFolder;
                path_r = driversFolder;
                path_i = implementsFolder;
                path_t = tasksFolder;
                sd = smallDeviceImages;
                sg = smallGeoFenceImages;
                sr = smallDriverImages;
                si = smallImplementImages;
                st = smallTaskImages;
                md = mediumDeviceImages;
                mg = mediumGeoFenceImages;
                mr = mediumDriverImages;
                mi = mediumImplementImages;
                mt = mediumTaskImages;
                ld = largeDeviceImages;
                lg = largeGeoFenceImages;
                lr = largeDriverImages;
                li = largeImplementImages;
                lt = largeTaskImages;
            }
            ((GarraTix.UI.IZennoDor)shellProvider).updateImageCollections(devicesFolder, path_d, comSettings.smallImagesSize2, ss, ref smallDeviceImages, sd, comSettings.mediumImagesSize2, ms, ref mediumDeviceImages, md, comSettings.largeImagesSize2, ls, ref largeDeviceImages, ld,
                new Dictionary<string, System.Drawing.Image>
                {
                    { "MainImageSelectorNewIcon", MainImageSelectorResource.ThirdImage },
                    { "RemoveUploadedIcon", MainImageSelectorResource.FirstImage },
                }, delete_d);
            ((GarraTix.UI.IZennoDor)shellProvider).updateImageCollections(geoFencesFolder, path_g, comSettings.smallImagesSize2, ss, ref smallGeoFenceImages, sg, comSettings.mediumImagesSize2, ms, ref mediumGeoFenceImages, mg, comSettings.largeImagesSize2, ls, ref largeGeoFenceImages, lg,
                new Dictionary<string, System.Drawing.Image>
                {
                    { "MainImageSelectorNewIcon", MainImageSelectorResource.ThirdImage },
                    { "RemoveUploadedIcon", MainImageSelectorResource.FirstImage },
                }, delete_g);
            ((GarraTix.UI.IZennoDor)shellProvider).updateImageCollections(driversFolder, path_r, comSettings.smallImagesSize2, ss, ref smallDriverImages, sr, comSettings.mediumImagesSize2, ms, ref mediumDriverImages, mr, comSettings.largeImagesSize2, ls, ref largeDriverImages, lr,
                new Dictionary<string, System.Drawing.Image>
                {
                    { "MainImageSelectorNewIcon", MainImageSelectorResource.ThirdImage },
                    { "RemoveUploadedIcon", MainImageSelectorResource.FirstImage },
                }, delete_r);
            ((GarraTix.UI.IZennoDor)shellProvider).updateImageCollections(implementsFolder, path_i, comSettings.smallImagesSize2, ss, ref smallImplementImages, si, comSettings.mediumImagesSize2, ms, ref mediumImplementImages, mi, comSettings.largeImagesSize2, ls, ref largeImplementImages, li,
                new Dictionary<string, System.Drawing.Image>
                {
                    { "MainImageSelectorNewIcon", MainImageSelectorResource.ThirdImage },
                    { "RemoveUploadedIcon", MainImageSelectorResource.FirstImage },
                }, delete_i);
            ((GarraTix.UI.IZennoDor)shellProvider).updateImageCollections(tasksFolder, path_t, comSettings.smallImagesSize2, ss, ref smallTaskImages, st, comSettings.mediumImagesSize2, ms, ref mediumTaskImages, mt, comSettings.largeImagesSize2, ls, ref largeTaskImages, lt,
                new Dictionary<string, System.Drawing.Image>
                {
                    { "MainImageSelectorNewIcon", MainImageSelectorResource.ThirdImage },
                    { "RemoveUploadedIcon", MainImageSelectorResource.FirstImage },
                    { "MainImageSelectorEditIcon", MainImageSelectorResource.FourthImage },
                }, delete_t);
        }
        /// <summary>
        /// Returns the element's collections in small, medium, large order, so index 0 is small and
        /// index 2 is large. Any other element gets a three-slot array of nulls rather than null,
        /// so callers can index it without a length check.
        /// </summary>
        internal ImageCollection[] GetImageCollections(ElementType e)
        {
            switch(e)
            {
                case ElementType.Device: return new ImageCollection[] { smallDeviceImages, mediumDeviceImages, largeDeviceImages };
                case ElementType.GeoFence: return new ImageCollection[] { smallGeoFenceImages, mediumGeoFenceImages, largeGeoFenceImages };
                case ElementType.Driver: return new ImageCollection[] { smallDriverImages, mediumDriverImages, largeDriverImages };
                case ElementType.Implement: return new ImageCollection[] { smallImplementImages, mediumImplementImages, largeImplementImages };
                case ElementType.Task: return new ImageCollection[] { smallTaskImages, mediumTaskImages, largeTaskImages };
                default: return new ImageCollection[3];
            }
        }
        /// <summary>
        /// These fields are written only by UpdateImages through ref and stay null until its first
        /// run.
        /// </summary>
        public ImageCollection smallDeviceImages, mediumDeviceImages, largeDeviceImages;
        public ImageCollection smallGeoFenceImages, mediumGeoFenceImages, largeGeoFenceImages;
        public ImageCollection smallDriverImages, mediumDriverImages, largeDriverImages;
        public ImageCollection smallImplementImages, mediumImplementImages, largeImplementImages;
        public ImageCollection smallTaskImages, mediumTaskImages, largeTaskImages;
        /// <summary>
        /// Relative folder names, passed as both the current and the previous path for each element
        /// type.
        /// </summary>
        public string devicesFolder = "Devices";
        public string geoFencesFolder = "GeoFences";
        public string driversFolder = "Drivers";
        public string implementsFolder = "Implements";
        public string tasksFolder = "Tasks";
    }
}
