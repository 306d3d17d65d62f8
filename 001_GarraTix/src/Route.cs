using System;
using System.Collections.Generic;
using GarraTix;

// In the namespace its callers name (the device data handler's settings); it sits in the core
// because the expressions' initial data (ExpressionBaseInitInfo) holds the device's routes.
namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// A route: the geofences to be passed in order, under a main and a reserve GUID, with its caption.
    /// </summary>
    public class Route
    {
        public Guid RouteGuid { get; set; }

        public Guid RouteReserveGuid { get; set; }

        public StoreMultiCaption description { get; set; } = new StoreMultiCaption();

        public List<Guid> GeoFences { get; set; } = new List<Guid>();

        public string caption => description?.IndividualCaption;
    }

    /// <summary>A route as the split of a trip takes it.</summary>
    public class CustomRoute : Route
    {
    }
}
