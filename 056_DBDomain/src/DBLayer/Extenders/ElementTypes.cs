using GarraTix;
using System;

namespace DBLayer.Extenders
{
    /// <summary>
    /// Bit flags, so element kinds can be combined, e.g. Devices | Drivers = 0b101.
    /// </summary>
    [Flags]
    public enum ElementTypes
    {
        None        = 0,
        Devices     = 0b1,
        Geofences   = 0b10,
        Drivers     = 0b100,
        Implements  = 0b1000,
        Tasks       = 0b10000,
        MapLayers   = 0b100000,
        // the four element kinds (what 004's settings service refreshes by default) and all kinds
        AllElements = Devices | Geofences | Drivers | Implements,
        All         = AllElements | Tasks | MapLayers | Rules,
        // the same kinds under the names 004's settings service and its API wrapper use
        Car         = Devices,
        Geo         = Geofences,
        GeoFence    = Geofences,
        Driver      = Drivers,
        Implement   = Implements,
        Task        = Tasks,
        // the monitoring rules (071 refreshes an organisation's rules alone, or everything)
        Rules       = 0b1000000,
        // the kinds 071's settings fix names as the refreshed ones by default
        Station     = 0b10000000,
        Line        = 0b100000000,
    }
}
