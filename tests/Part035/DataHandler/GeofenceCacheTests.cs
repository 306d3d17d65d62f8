using System;
using System.Collections.Generic;
using GarraTix;
using Xunit;
using ZennoDor;
using ZennoDor.Modules.DeviceDataHandler;

namespace Tests.Part035.DataHandler
{
    /// <summary>
    /// A geofence's outline is stored (SetKMLObject) in its element settings under the device data handler; on loading
    /// the scheme each geofence's cache is made from it. The lookup asked for a module named "GeoFence", which no module
    /// is, so every geofence of a reopened scheme came without its outline and the store was rebuilt without elements.
    /// </summary>
    public class GeofenceCacheTests
    {
        private static ModuleClassInfo Handler()
        {
            var type = typeof(ZennoDor.UI.Modules.DeviceDataHandler.DeviceDataHandler);
            return new ModuleClassInfo((ModuleInfoAttribute)Attribute.GetCustomAttribute(type, typeof(ModuleInfoAttribute), true),
                default(ModuleType), type, type.Assembly, type.Assembly);
        }

        [Fact]
        public void LoadedGeofence_GetsItsOutlineFromTheDeviceDataHandlerSettings()
        {
            var handler = Handler();
            var shape = new GFIndSettings();
            var depot = new ElementNode("Depot");
            depot.ElmComSettings.Settings = new Dictionary<ModuleClassInfo, IAutoGRAPHSettings[]> { [handler] = new IAutoGRAPHSettings[] { shape, null } };

            depot.setCachedInformation();

            Assert.Same(shape.GeoFence, depot.geoCache?.GeoFence);
        }

        /// <summary>The elements form's node of a geofence (its own lookup named a settings class, not a module).</summary>
        [Fact]
        public void ElementsFormNode_GetsItsOutlineFromTheDeviceDataHandlerSettings()
        {
            var shape = new GFIndSettings();
            var node = new ElementTreeViewNode();
            node.ElmComSettings.Settings = new Dictionary<ModuleClassInfo, IAutoGRAPHSettings[]> { [Handler()] = new IAutoGRAPHSettings[] { shape, null } };

            node.setCachedInformation();

            Assert.Same(shape.GeoFence, node.GeoCache?.GeoFence);
        }
    }
}
