using System;
using System.Collections.Generic;

namespace GarraTix
{
    /// <summary>
    /// The elements of one kind in a scheme (devices, geofences, drivers, implements, tasks), found
    /// by their id, and their property tables by GUID, name and number.
    /// </summary>
    public interface IElements
    {
        Dictionary<Guid, GroupOrElementInfo> ElementGuids { get; }

        Dictionary<Guid, PropertyTable> ByGuid { get; }

        Dictionary<string, PropertyTable> ByString { get; }

        Dictionary<long, PropertyTable> ById { get; }

        bool TryGetElement(Guid id, out GroupOrElementInfo element);
    }
}
