using System;
using System.Collections.Generic;
using AutoGRAPH.Extensions.Models;
using DBLayer;

namespace AutoGRAPH.Extensions
{
    /// <summary>
    /// An organisation's scheme with its objects, as the settings container hands it out for download
    /// (the scheme itself with its module paths fixed for the receiving side).
    /// </summary>
    public class SchemaExchangeModel
    {
        public Guid UID;
        public string Name;
        public byte[] Schema;
        public byte[] SchemaInfo;
        public Dictionary<Guid, byte[]> Devices;
        public Dictionary<Guid, byte[]> Geofences;
        public Dictionary<Guid, byte[]> Drivers;
        public Dictionary<Guid, byte[]> Implements;
        public Dictionary<Guid, byte[]> Tasks;
        public byte[] Security;
        public byte[] DatabaseInfo;

        public SchemaExchangeModel(DBOrg org, SaveSchemeResult from)
        {
            UID = org.UID;
            Name = org.Name;
            Schema = from.Scheme;
            SchemaInfo = from.SchemeInfo;
            Devices = from.Devices;
            Geofences = from.Geofences;
            Drivers = from.Drivers;
            Implements = from.Implements;
            Tasks = from.Tasks;
            Security = from.Security;
            DatabaseInfo = from.DatabaseInfo;
        }
    }
}
