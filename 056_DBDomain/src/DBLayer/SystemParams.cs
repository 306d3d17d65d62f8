/*
 * Declares read access to system-wide settings by area: maps, billing, directories, keys, demo,
 * registration, geocoding and routing, plus flags, refresh time and disabled notify channels.
 * ISystemPaths gives the application's folders, a content path lookup and a base address.
 */
using Shared;
using System;

namespace DBLayer
{
    public interface ISystemParams
    {
        NameItemString[] TileMaps { get; }
        NameItemString[] VectorMaps { get; }
        string[] TollMaps { get; }
        void Invalidate();
        string GetVectorMapFileName(string fileNameOnly);
        Guid DatabaseUniqueID { get; }
        SystemParamAGServer AGServer { get; }
        SystemParamBilling Billing { get; }
        SystemParamLoginza Loginza{ get; }
        SystemParamDirectories Directories{ get; }
        SystemParamKeys Keys{ get; }
        SystemParamMap MapCache{ get; }
        SystemParamDemo Demo{ get; }

        /// <summary>
        /// A NotifyType flag set, so several channels can be off at once.
        /// </summary>
        NotifyType DisabledChannels { get; }

        SystemParamRegistration Registration { get; }
        string[] ModuleAsButtons { get; }
        /// <summary>
        /// Combines SystemParamFlags bits, each a separate switch.
        /// </summary>
        SystemParamFlags Flags { get; }
        StreetViewType StreetViewType { get; }
        int DefaultRefreshTime { get; }
        SystemParamGeoCoder GeoCoder { get; }
        SystemParamGeoRouter GeoRouter { get; }
    }

    public interface ISystemPaths
    {
        string Root { get; }
        string AppData { get; }
        string Reports { get; }
        string Templates { get; }
        string Langs { get; }
        string Content { get; }
        /// <summary>
        /// Turns a relative path into one under the content folder.
        /// </summary>
        string GetContentPath(string relative);
        string AddressBase { get; }
    }
}
