using System;
using System.Collections.Generic;
using GarraTix;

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

    /// <summary>The routes of a group (the third of DeviceDataHandler's group settings).</summary>
    public sealed class RoutesSettings : IAutoGRAPHSettings
    {
        string[] IAutoGRAPHSettings.Descriptions => new[] { "Calculation|Routes|routes geo-fences" };

        public List<Route> RoutesList { get; set; } = new List<Route>();
    }

    /// <summary>The templates of a group: that of the stages' captions.</summary>
    public sealed class TemplatesSettings : IAutoGRAPHSettings
    {
        string[] IAutoGRAPHSettings.Descriptions => new[] { "Calculation|Templates|stages caption template" };

        public string stagesCaptionTemplate { get; set; }
    }
}
