/*
 * An int-backed enum of eight list-change kinds, numbered implicitly from 0 (DeviceListChanged) to
 * 7 (TaskListChanged).
 */
namespace AutoGRAPH.Extensions {
    public enum ChangedListType : int {
        DeviceListChanged,
        GeoListChanged,
        DriverListChanged,
        ImplementListChanged,
        MapLayerListChanged,
        VirtualTreeCarsListChanged,
        VirtualTreeGFsListChanged,
        TaskListChanged,
    }
}
