using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using KML;
using ZennoDor.Modules.DeviceDataHandler;

namespace ZennoDor
{
    /// <summary>
    /// An element of the scheme as stored: a group's fields and the element's own settings. A geofence's shape
    /// and style are kept in the settings of the device data handler module, as ElementNode keeps them: the
    /// shape (GFIndSettings) first in its element settings, the style (GFStyleSettings) fourth in its group settings.
    /// </summary>
    [Serializable]
    public partial class ElementStore : GroupStore
    {
        /// <summary>The device data handler's module class name (its TypeFullName; its file is the program's own).</summary>
        private const string DeviceDataHandlerClassName = "DeviceDataHandler";

        public CustomStoreModuleClass[] ElmComSettings { get; set; }

        public CustomSettingsStore[] ElmIndSettings { get; set; }

        public ElementStore() { }

        public ElementStore(ElementNode node) : base(node)
        {
            ElmComSettings = node.ElmComSettings?.Settings?.Select(pair => new CustomStoreModuleClass(pair)).ToArray();
            ElmIndSettings = node.ElmIndSettings?.Settings?.Select(pair => new CustomSettingsStore(pair)).ToArray();
        }

        public static void TransferKmlStyleToSettings(KMLStyle kmlStyle, List<CustomStoreModuleClass> grpComSettings)
            => SetHandlerSettings(grpComSettings, 4, 3, new GFStyleSettings(kmlStyle));

        public static void TransferKmlObjectToSettings(KMLBaseObject kmlObject, List<CustomStoreModuleClass> elmComSettings)
        {
            var gfIndSettings = new GFIndSettings();
            var geoFence = gfIndSettings.GeoFence;
            if (kmlObject is KMLPoint point)
                geoFence.GeoObjects.Add(new AgGeoObjectCircle(point));
            else if (kmlObject is KMLPolyline polyline)
                geoFence.GeoObjects.Add(new AgGeoObjectPolyline(polyline));
            else if (kmlObject is KMLPolygon polygon)
            {
                geoFence.GeoObjects.Add(new AgGeoObjectPolygon(polygon));
                foreach (var hole in polygon.Holes)
                    geoFence.Holes.Add(new AgGeoObjectPolygon(hole));
            }
            else
                return;
            SetHandlerSettings(elmComSettings, 2, 0, gfIndSettings);
        }

        public KMLStyle GetKmlStyle()
            => (GetHandlerSettings(GrpComSettings, 3) as GFStyleSettings)?.GetKMLStyle();

        public KMLBaseObject GetKmlBaseObject()
            => GetHandlerSettings(ElmComSettings, 0) is GFIndSettings { GeoFence: { } geoFence }
                ? new GeoCache { GeoFence = geoFence }.GetKMLObject(Name, null, GUID)
                : null;

        private static IAutoGRAPHSettings GetHandlerSettings(CustomStoreModuleClass[] settings, int index)
        {
            var handler = settings?.FirstOrDefault(s => s?.ClassName == DeviceDataHandlerClassName && string.IsNullOrEmpty(s.FileName));
            return handler?.NewSettings != null && handler.NewSettings.Length > index ? handler.NewSettings[index]?.Settings : null;
        }

        private static void SetHandlerSettings(List<CustomStoreModuleClass> settings, int length, int index, IAutoGRAPHSettings value)
        {
            var handler = settings.FirstOrDefault(s => s?.ClassName == DeviceDataHandlerClassName && string.IsNullOrEmpty(s.FileName));
            if (handler is null)
                settings.Add(handler = new CustomStoreModuleClass(DeviceDataHandlerClassName, null));
            var array = handler.NewSettings ?? new AutoGRAPHSettings[0];
            if (array.Length < length)
                Array.Resize(ref array, length);
            array[index] = new AutoGRAPHSettings(value);
            handler.NewSettings = array;
        }
    }
}
