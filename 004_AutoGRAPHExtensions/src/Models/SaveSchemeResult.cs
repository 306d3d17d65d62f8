/*
 * Carriers for a saved scheme: SaveSchemeResult holds raw byte arrays, with Guid-keyed
 * dictionaries for devices, geofences, drivers, implements and tasks, while SaveSchemeDBInfo
 * gathers the database UID, organization, its properties, and cache and car-state colour settings.
 */
using System;
using System.Collections.Generic;
using DBLayer;

namespace AutoGRAPH.Extensions.Models
{
    public class SaveSchemeResult
    {
        public byte[] Scheme;
        public byte[] SchemeInfo;
        public Dictionary<Guid, byte[]> Devices;
        public Dictionary<Guid, byte[]> Geofences;
        public Dictionary<Guid, byte[]> Drivers;
        public Dictionary<Guid, byte[]> Implements;
        public Dictionary<Guid, byte[]> Tasks;
        public byte[] Security;
        public byte[] DatabaseInfo;
    }

    public class SaveSchemeDBInfo
    {
        public Guid DatabaseUID { get; set; }
        public DBOrg Org { get; set; }
        public DBOrgProperty[] Properties { get; set; }
        public OrgCacheSettings CacheSettings { get; set; }
        public CarStateColorSettings CarStateColors { get; set; }
    }
}
