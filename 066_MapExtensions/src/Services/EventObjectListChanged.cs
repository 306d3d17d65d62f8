using AutoGRAPH.Extensions;
using BrariNo;
using DBLayer;

namespace Map.Extensions.Services
{
    /// <summary>
    /// An organisation's list of objects of one kind changed (the object operations send it when they add an object or a
    /// group): which list, and the organisation.
    /// </summary>
    public class EventObjectListChanged : MessageBusEvent
    {
        public readonly ChangedListType ListType;
        public readonly AllowedOrgItem Org;

        public EventObjectListChanged(ChangedListType listType, AllowedOrgItem org)
        {
            ListType = listType;
            Org = org;
        }
    }
}
