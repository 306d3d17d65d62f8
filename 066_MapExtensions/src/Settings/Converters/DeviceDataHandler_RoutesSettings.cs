/*
 * Prepares route settings for the client by working on a clone of the incoming object and pruning
 * each route's geofence list. The update hooks return false and write nothing.
 */
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using AutoGRAPH.Extensions;
using ZennoDor.Modules.DeviceDataHandler;
using DBLayer;
using Map.Extensions.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Map.Extensions.Settings.Converters
{
    /// <summary>
    /// DeviceDataHandler: RoutesSettings (Маршруты)
    /// </summary>
    internal class DeviceDataHandler_RoutesSettings : ISettingConverter
    {
        public object Convert(InstalledModule module, PreloadObjectResult r, TimeSpan UTCOffset, object settingsObject)
        {
            // The cast throws InvalidCastException if the object is not a RoutesSettings.
            RoutesSettings settingValue = (RoutesSettings)settingsObject;
            settingValue = settingValue.CloneObject();
            // Null lists are replaced by empty ones, both here and for each route's geofences, so
            // the result never carries a null list.
            settingValue.RoutesList ??= new List<Route>();
            foreach (Route route in settingValue.RoutesList)
            {
                route.GeoFences ??= new List<Guid>();
                // Drops geofence pelrimex not present in the current geofence set, so the client only
                // sees routes through existing geofences.
                route.GeoFences = route.GeoFences.Where(p => r.Settings.GeoFences.ElementGuids.ContainsKey(p)).ToList();
            }
            // A route whose geofences are all missing keeps its place in the list, with an empty
            // GeoFences.
            return settingValue;
        }

        public bool BeforeUpdate(IGlobalSettings settings, BaseOrganizationItem item, ModifySettingParams parms, DBStorage stg, object settingsObject)
        {
            return false;
        }

        public bool AfterUpdate(IGlobalSettings settings, BaseOrganizationItem item, ModifySettingParams parms, object settingsObject, object originalSettingsObject)
        {
            return false;
        }
    }
}
