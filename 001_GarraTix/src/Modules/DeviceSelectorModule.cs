using System;
using System.Collections.Generic;


namespace GarraTix.Modules {
    /// <summary>
    /// Extends SimpleModule; every selector method returns an empty value, null or Guid.Empty
    /// unless overridden.
    /// </summary>
    [ModuleInfo("Device selector module", "Default", "No description", false)]
    public abstract class DeviceSelectorModule : SimpleModule, IDeviceSelector {
        /// <summary>
        /// You should override this method if you want to select devices.
        /// </summary>
        /// 
        /// <param name="shellProvider">
        /// Interface to the AutoGRAPH program.
        /// </param>
        /// 
        /// <returns>
        /// Selected device GUID..
        /// </returns>
        public virtual System.Guid GetCurrentGroupOrDevice(IZennoDor shellProvider) {
            // new Guid() equals Guid.Empty, which callers can read as nothing selected.
            return new System.Guid();
        }


        /// <summary>
        /// You should override this method if you want to select devices.
        /// </summary>
        /// 
        /// <param name="shellProvider">
        /// Interface to the AutoGRAPH program.
        /// </param>
        /// <param name="guid">
        /// The GUID is selected in a selector.
        /// </param>
        public virtual void SetCurrentGroupOrDevice(IZennoDor shellProvider, System.Guid guid) { }


        /// <summary>
        /// You should override this method if you want to select devices.
        /// </summary>
        /// 
        /// <param name="shellProvider">
        /// Interface to the AutoGRAPH program.
        /// </param>
        /// <param name="sourceInfo">
        /// Information about selected device.
        /// </param>
        public virtual System.Guid GetCurrentGroupOrDevice(IZennoDor shellProvider, out SourceInfo sourceInfo) {
            // The out parameter must be assigned; null tells callers no source information exists.
            sourceInfo = null;

            // Guid.Empty, matching the overload without sourceInfo.
            return new System.Guid();
        }


        /// <summary>
        /// Gets a value indicating whether grouping devices on the map.
        /// </summary>
        /// 
        /// <param name="shellProvider">
        /// Interface to the AutoGRAPH program.
        /// </param>
        /// 
        /// <returns>
        /// true if the grouping is on; otherwise, false.
        /// </returns>
        public virtual bool IsDSGrouping(IZennoDor shellProvider) {
            // By default devices are not grouped on the map.
            return false;
        }


        /// <summary>
        /// Return devices have grouped and checked.
        /// </summary>
        /// 
        /// <param name="shellProvider">
        /// Interface to the AutoGRAPH program.
        /// </param>
        /// <param name="includeSubGroups">
        /// True - if subgroups should be included; otherwise, false.
        /// </param>
        /// 
        /// <returns>
        /// Enumerable objects of device GUIDs.
        /// </returns>
        public virtual IEnumerable<System.Guid> GetGroupedDevices(IZennoDor shellProvider, bool includeSubGroups) {
            // An empty sequence, not null, whatever includeSubGroups is.
            yield break;
        }


        /// <summary>
        /// Return devices have grouped and checked.
        /// </summary>
        /// 
        /// <param name="shellProvider">
        /// Interface to the AutoGRAPH program.
        /// </param>
        /// <param name="alphabetic">
        /// True - for alphabetic ordering, otherwise - false.
        /// </param>
        /// 
        /// <returns>
        /// Enumerable objects of device GUIDs.
        /// </returns>
        public virtual IEnumerable<System.Guid> GetSelectedDevices(IZennoDor shellProvider, bool alphabetic) {
            // Empty, whatever alphabetic is.
            yield break;
        }


        /// <summary>
        /// You should override this method if you want to handle on the device selector click.
        /// </summary>
        /// 
        /// <param name="shellProvider">
        /// Interface to the AutoGRAPH program.
        /// </param>
        /// <param name="guid">
        /// The selected device GUID.
        /// </param>
        /// <param name="sourceType">
        /// One of the <see cref="SourceType"/> values. This parameter defines that current source type is selected.
        /// </param>
        public virtual void SetCurrentGroupOrDevice(IZennoDor shellProvider, System.Guid guid, SourceType sourceType = SourceType.None) { }


        /// <summary>
        /// You should override this method if you want to handle the device selector click.
        /// </summary>
        /// 
        /// <param name="shellProvider">
        /// Interface to the AutoGRAPH program.
        /// </param>
        /// <param name="deviceGuid">
        /// The selected device GUID.
        /// </param>
        public virtual void SetGroupOfCurrentDevice(IZennoDor shellProvider, System.Guid deviceGuid) { }


        /// <summary>
        /// You should override this method if you want to select a device from outside the selector.
        /// </summary>
        /// 
        /// <param name="guid">
        /// The GUID of the device to select.
        /// </param>
        public virtual void SelectDevice(System.Guid guid) { }


        /// <summary>
        /// You should override this method if you want to handle changing sources.
        /// </summary>
        /// 
        /// <param name="shellProvider">
        /// Interface to the AutoGRAPH program.
        /// </param>
        /// <param name="changeType">
        /// One of the <see cref="SourceChangeType"/> values. This parameter defines that the type of the change and relates to the type of the<see cref="ControlSourcesEventArgs"/> values.
        /// </param>
        /// <param name="senderGuid">
        /// Current device's GUID.
        /// </param>
        public virtual void InvalidSources(IZennoDor shellProvider, SourceChangeType changeType, System.Guid senderGuid) { }


        /// <summary>
        /// You should override this method if you want to handle receiving a data.
        /// </summary>
        /// 
        /// <param name="shellProvider">
        /// Interface to the AutoGRAPH program.
        /// </param>
        public virtual void Receiving(IZennoDor shellProvider) { }


        /// <summary>
        /// You should override this method if you want to inform that we have received a new message.
        /// </summary>
        /// 
        /// <param name="shellProvider">
        /// Interface to the AutoGRAPH program.
        /// </param>
        public virtual void NewMessage(IZennoDor shellProvider) { }


        /// <summary>
        /// You should override this method if you want to send data from device selector.
        /// </summary>
        /// 
        /// <param name="shellProvider">
        /// Interface to the AutoGRAPH program.
        /// </param>
        /// <param name="guid">
        /// The selected device GUID.
        /// </param>
        /// 
        /// <returns>
        /// Enumerable objects of online info structure, which have description, device's address .
        /// </returns>
        public virtual OnlineInfo[] GetOnlineInfoArray(IZennoDor shellProvider, System.Guid guid) {
            // An empty array here, while the overload taking a set of guids returns null; callers
            // must handle both.
            return new OnlineInfo[0];
        }

        /// <summary>
        /// Returns null, not an empty dictionary, when not overridden.
        /// </summary>
        public virtual Dictionary<System.Guid, OnlineInfo[]> GetOnlineInfoArray(IZennoDor shellProvider, IEnumerable<System.Guid> guids) {
            return null;
        }

        /// <summary>
        /// Null by default, like the batch GetOnlineInfoArray.
        /// </summary>
        public virtual Dictionary<System.Guid, OnlineInfo[]> GetChildrenOnlineInfoArrays(IZennoDor shellProvider, System.Guid guid) {
            return null;
        }


        /// <summary>
        /// You should override this method if you want to send data from device selector.
        /// </summary>
        /// 
        /// <param name="shellProvider">
        /// Interface to the AutoGRAPH program.
        /// </param>
        /// <param name="guid">
        /// The selected device GUID.
        /// </param>
        /// <param name="type">
        /// One of the <see cref="DevPrmsType"/> values. This parameter defines that the type of the devise fixation parameters and relates to the type of messages.
        /// </param>
        /// <param name="imagesSize">
        /// One of the <see cref="ImagesSize"/> values. This parameter defines that the size of images and relates to the size of toolbar.
        /// </param>
        /// 
        /// <returns>
        /// Return array of the <see cref="DevPrmsGroupInfo"/>.
        /// </returns>
        public virtual DevPrmsGroupInfo[] GetDevPrmsGroupInfoArray(IZennoDor shellProvider, System.Guid guid, DevPrmsType type, ImagesSize imagesSize) {
            // Empty, whatever the type and imagesSize.
            return new DevPrmsGroupInfo[0];
        }


        /// <summary>
        /// You should override this method if you want to send data from device selector.
        /// </summary>
        /// 
        /// <param name="shellProvider">
        /// Interface to the AutoGRAPH program.
        /// </param>
        /// <param name="guid">
        /// The selected device GUID.
        /// </param>
        public virtual DevPrmsRouteInfo[] GetDevPrmsRouteInfoArray(IZennoDor shellProvider, System.Guid guid) {
            // Empty array; callers can iterate without a null check.
            return new DevPrmsRouteInfo[0];
        }


        /// <summary>
        /// You should override this method if you want to changed data from device selector.
        /// </summary>
        /// 
        /// <param name="shellProvider">
        /// Interface to the AutoGRAPH program.
        /// </param>
        /// <param name="guid">
        /// The selected device GUID.
        /// </param>
        /// <param name="routesSettings">
        /// Additional routes.
        /// </param>
        public virtual void SetDevPrmsRoutes(IZennoDor shellProvider, System.Guid guid, DevPrmsRouteInfo[] routesSettings) { }


        /// <summary>
        /// You should override this method if you want to changed data from device selector.
        /// </summary>
        /// 
        /// <param name="shellProvider">
        /// Interface to the AutoGRAPH program.
        /// </param>
        /// <param name="guid">
        /// The selected device GUID.
        /// </param>
        /// <param name="routesGuids">
        /// GUIDs of the routes to delete.
        /// </param>
        public virtual void DeleteDevPrmsRoutes(IZennoDor shellProvider, System.Guid guid, System.Guid[] routesGuids) { }


        /// <summary>
        /// You should override this method if you want to fill in a list of bands of the report printing from device selector.
        /// </summary>
        /// 
        /// <param name="shellProvider">
        /// Interface to the AutoGRAPH program.
        /// </param>
        /// <param name="devPrmsGroupInfoArray">
        /// Additional report fonts settings.
        /// </param>
        public virtual AGBandInfo[] GetDevPrmBands(IZennoDor shellProvider, DevPrmsGroupInfo[] devPrmsGroupInfoArray, float columnsWidth) {
            // columnsWidth is ignored by default, and the result is empty.
            return new AGBandInfo[0];
        }


        /// <summary>
        /// You should override this method if you want to return the table with data from file.
        /// </summary>
        /// 
        /// <param name="shellProvider">
        /// Interface to the AutoGRAPH program.
        /// </param>
        public virtual System.Array[] GetStageArray(IZennoDor shellProvider, int startPos, int endPos, DataArrays arrays, bool findUsingValues) {
            // startPos, endPos and findUsingValues are ignored by default, and an empty array
            // comes back.
            return new System.Array[0];
        }


        /// <summary>
        /// You should override this method if you want to receive view properties of device selector.
        /// </summary>
        /// 
        /// <param name="guid">
        /// The selected device GUID.
        /// </param>
        public virtual ViewProperties GetGroupOrDeviceProps(IZennoDor shellProvider, System.Guid guid, OnlineInfo onlineInfo) {
            // Null means no view properties; callers must not dereference it.
            return null;
        }


        /// <summary>
        /// You should override this method if you want to receive view properties of device selector.
        /// </summary>
        /// 
        /// <param name="guid">
        /// The selected device GUID.
        /// </param>
        /// 
        /// <returns>
        /// Dictionary of view properties.
        /// </returns>
        public virtual Dictionary<System.Guid, ViewProperties> GetGroupChildrenProps(IZennoDor shellProvider, System.Guid guid, Dictionary<System.Guid, OnlineInfo> onlineInfoDict) {
            // Null, not empty, when not overridden.
            return null;
        }


        /// <summary>
        /// Both out dictionaries are also set to null, so callers must check them as well as the
        /// result.
        /// </summary>
        public virtual Dictionary<System.Guid, ViewProperties> GetGroupChildrenProps(IZennoDor shellProvider, System.Guid guid, Dictionary<System.Guid, OnlineInfo> onlineInfoDict, 
            HashSet<Guid> checkedChildren, out Dictionary<GroupOrElementInfo, bool> geoFenceInfo, out Dictionary<PropertyTable, bool> visibleGFTables) {
            // Out parameters must be assigned before returning, hence the explicit nulls.
            geoFenceInfo = null;
            visibleGFTables = null;
            return null;
        }


        /// <summary>
        /// You should override this method if you want to receive coloring settings when you click on the device cursor.
        /// </summary>
        /// 
        /// <param name="shellProvider">
        /// Interface to the AutoGRAPH program.
        /// </param>
        /// <param name="guid">
        /// Current device's GUID.
        /// </param>
        /// 
        /// <returns>
        /// Coloring settings.
        /// </returns>
        public virtual ColoringSettings GetCursorColoring(IZennoDor shellProvider, System.Guid guid) {
            // Null means no custom cursor coloring.
            return null;
        }


        /// <summary>
        /// You should override this method if you want to receive images settings when you click on the device cursor.
        /// </summary>
        /// 
        /// <param name="shellProvider">
        /// Interface to the AutoGRAPH program.
        /// </param>
        /// <param name="guid">
        /// Current device's GUID.
        /// </param>
        /// <param name="imagesSize">
        /// One of the <see cref="ImagesSize"/> values. This parameter defines that the size of images and relates to the size of toolbar.
        /// </param>
        /// 
        /// <returns>
        /// Images settings.
        /// </returns>
        public virtual ImagingSettings GetCursorImaging(IZennoDor shellProvider, System.Guid guid, ImagesSize imagesSize = ImagesSize.Small) {
            // Null whatever the size; Small is used when no size is given.
            return null;
        }
    }
}
