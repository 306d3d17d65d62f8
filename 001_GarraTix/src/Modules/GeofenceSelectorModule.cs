using System;
using System.Collections.Generic;


namespace GarraTix.Modules {
    /// <summary>
    /// Extends SimpleModule; geofence selection returns Guid.Empty, false, null or an empty
    /// sequence unless overridden.
    /// </summary>
    [ModuleInfo("Geofence selector module", "Default", "No description", false)]
    public abstract class GeofenceSelectorModule : SimpleModule, IGeoFenceSelector {
        /// <summary>
        /// You should override this method if you want to send data from GeoFence selector.
        /// </summary>
        /// 
        /// <param name="shellProvider">
        /// Interface to the AutoGRAPH program.
        /// </param>
        /// 
        /// <returns>
        /// Selected GeoFence GUID..
        /// </returns>
        public virtual Guid GetCurrentGroupOrGeoFence(IZennoDor shellProvider) {
            // Guid.Empty means no geofence or group is selected.
            return new System.Guid();
        }


        /// <summary>
        /// You should override this method if you want to send data from GeoFence selector.
        /// </summary>
        /// 
        /// <param name="shellProvider">
        /// Interface to the AutoGRAPH program.
        /// </param>
        /// <param name="guid">
        /// The selected GeoFence GUID.
        /// </param>
        /// 
        /// <returns>
        /// Return whether the operation was successful.
        /// </returns>
        public virtual bool SetCurrentGroupOrGeoFence(IZennoDor shellProvider, Guid guid) {
            // False means the selection was not applied; the guid is ignored by default.
            return false;
        }


        /// <summary>
        /// Return GeoFence have checked.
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
        /// Enumerable objects of GeoFence GUIDs.
        /// </returns>
        public virtual IEnumerable<Guid> GetSelectedGeoFences(IZennoDor shellProvider, bool alphabetic) {
            // Yields nothing, so by default no geofences are checked, whatever alphabetic is.
            yield break;
        }


        /// <summary>
        /// You should override this method if you want to send data from GeoFence selector.
        /// </summary>
        /// 
        /// <param name="shellProvider">
        /// Interface to the AutoGRAPH program.
        /// </param>
        /// 
        /// <returns>
        ///  View properties.
        /// </returns>
        public virtual ViewProperties GetGroupOrGeoFenceProps(IZennoDor shellProvider, Guid guid) {
            // Null by default; callers must null-check the result.
            return null;
        }


        /// <summary>
        /// You should override this method if you want to send data from GeoFence selector.
        /// </summary>
        /// 
        /// <param name="shellProvider">
        /// Interface to the AutoGRAPH program.
        /// </param>
        /// 
        /// <returns>
        /// Dictionary of view properties.
        /// </returns>
        public virtual Dictionary<Guid, ViewProperties> GetGroupChildrenProps(IZennoDor shellProvider, Guid guid) {
            // Null, not an empty dictionary, when not overridden.
            return null;
        }
    }
}
