using System;
using System.Collections.Generic;
using GarraTix;
using ZennoDor;

namespace AutoGRAPH.Extensions
{
    /// <summary>
    /// An organisation's scheme as read from the database: the scheme store, the serial numbers of its devices and
    /// the stores of its five element kinds, ready to be loaded into the settings.
    /// </summary>
    public class SchemaConfig
    {
        public readonly int IDORG;
        public readonly Guid UID;
        public readonly SchemeStore Schema;
        public readonly Dictionary<Guid, int?> Serials;
        public readonly ElementsStore Cars;
        public readonly ElementsStore Geos;
        public readonly ElementsStore Drivers;
        public readonly ElementsStore Implements;
        public readonly ElementsStore Tasks;

        public SchemaConfig(int idOrg, Guid uid, SchemeStore schema, Dictionary<Guid, int?> serials, ElementsStore cars, ElementsStore geos, ElementsStore drivers, ElementsStore implements, ElementsStore tasks)
        {
            IDORG = idOrg;
            UID = uid;
            Schema = schema;
            Serials = serials;
            Cars = cars;
            Geos = geos;
            Drivers = drivers;
            Implements = implements;
            Tasks = tasks;
        }
    }
}
