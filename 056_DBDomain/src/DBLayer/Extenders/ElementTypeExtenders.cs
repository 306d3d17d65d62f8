/*
 * Converts between ElementType values, the ElementTypes values and the concrete DB item classes
 * for six kinds: car, geofence, driver, implement, task and map layer. For these kinds, Create and
 * ToElementType<T> are inverses, and ToElementTypes maps each kind to its matching ElementTypes
 * value.
 */
using GarraTix;
using System.Runtime.CompilerServices;

namespace DBLayer.Extenders
{
    public static class ElementTypeExtenders
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static ElementTypes ToElementTypes(this ElementType elementType)
        {
            // Any ElementType other than the six listed falls through to ElementTypes.None instead
            // of throwing.
            switch (elementType)
            {
                case ElementType.Car: return ElementTypes.Devices;
                case ElementType.Geofence: return ElementTypes.Geofences;
                case ElementType.Driver: return ElementTypes.Drivers;
                case ElementType.Implement: return ElementTypes.Implements;
                case ElementType.Task: return ElementTypes.Tasks;
                case ElementType.MapLayer: return ElementTypes.MapLayers;
            }
            return ElementTypes.None;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static ElementType ToElementType<T>() where T : BaseOrganizationItem
        {
            if (typeof(T) == typeof(DBCar)) return ElementType.Car;
            if (typeof(T) == typeof(DBDriver)) return ElementType.Driver;
            if (typeof(T) == typeof(DBImplement)) return ElementType.Implement;
            if (typeof(T) == typeof(DBGeoObject)) return ElementType.Geofence;
            if (typeof(T) == typeof(DBTask)) return ElementType.Task;
            if (typeof(T) == typeof(DBMapLayer)) return ElementType.MapLayer;

            throw new System.NotSupportedException($"ElementConverter: doesn't support {typeof(T)}");
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static BaseOrganizationItem Create(this ElementType elementType)
        {
            switch (elementType)
            {
                case ElementType.Car: return new DBCar();
                case ElementType.Geofence: return new DBGeoObject();
                case ElementType.Implement: return new DBImplement();
                case ElementType.Driver: return new DBDriver();
                case ElementType.Task: return new DBTask();
                case ElementType.MapLayer: return new DBMapLayer();
            }
            throw new System.NotSupportedException(elementType.ToString());
        }
    }
}
