using System;

namespace AutoGRAPH.Extensions
{
    /// <summary> Типы элементов, для которых запрашиваются права. </summary>
    [Flags]
    public enum ElementTypes
    {
        /// <summary> Объекты. </summary>
        Devices = 1,

        /// <summary> Геозоны. </summary>
        Geofences = 2,

        /// <summary> Водители. </summary>
        Drivers = 4,

        /// <summary> Агрегаты. </summary>
        Implements = 8
    }
}
