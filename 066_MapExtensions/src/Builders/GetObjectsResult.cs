/*
 * Holds the outcome of a vehicle lookup. On success it carries an organization and vehicles mapped
 * to their device-active flag, with OK set to true. On failure it carries only a message, with OK
 * false.
 */
using DBLayer;
using System.Collections.Generic;

namespace Map.Extensions.Builders
{
    public sealed class GetObjectsResult
    {
        public readonly AllowedOrgItem Org;
        public Dictionary<SimpleObjectItem, bool> Objects;
        public readonly string Message;
        public readonly bool OK;

        internal GetObjectsResult(AllowedOrgItem org, Dictionary<SimpleObjectItem, bool> objects)
        {
            Org = org;
            Objects = objects;
            OK = true;
        }

        internal GetObjectsResult(string msg)
        {
            Message = msg;
        }
    }
}
