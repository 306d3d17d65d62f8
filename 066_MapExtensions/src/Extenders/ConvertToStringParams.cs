/*
 * Bundles what value formatting needs for one element: global settings, a transliteration flag,
 * formatters, the UTC offset, route captions and an address-search collection that Dispose
 * releases.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AddressBaseAga2;
using GarraTix;
using AutoGRAPH.Extensions;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using DryIoc;


namespace Map.Extensions.Extenders
{

    public class ConvertToStringParams : IDisposable
    {

        internal readonly IGlobalSettings settings;
        internal readonly Dictionary<Guid, string> routes;
        internal readonly bool transliterate;
        internal readonly IDataViewerFormatters dataViewerFormatters;
        internal readonly SettingsFindAddressCollection addrBase;
        public readonly TimeSpan UTCOffset;

        public ConvertToStringParams(IGlobalSettings settings, bool transliterate, Guid elementUID, IDataViewerFormatters dataViewerFormatters, TimeSpan UTCOffset)
        {
            this.settings = settings;
            this.transliterate = transliterate;
            this.UTCOffset = UTCOffset;
            // This is resolved from the shared container and disposed by this object.
            addrBase = GlobalSettings.Container.Resolve<SettingsFindAddressCollection>();
            RoutesSettings rs = settings.CurrentDataHandler.ShellProvider.GetMySettings(SettingsType.Routes, ElementType.Car, elementUID, InheritType.NoInherit).OfType<RoutesSettings>().FirstOrDefault();
            // Route settings come from the element's own Car settings without inheritance.
            // Duplicate route GUIDs keep the first caption, and missing settings give an empty
            // map.
            routes = rs?.RoutesList.GroupBy(p => p.RouteGuid).ToDictionary(p => p.Key, p => p.First().caption) ?? new Dictionary<Guid, string>();
            this.dataViewerFormatters = dataViewerFormatters;
        }

        public void Dispose()
        {
            addrBase?.Dispose();
        }


    }
}
