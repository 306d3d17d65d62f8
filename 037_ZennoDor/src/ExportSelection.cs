/*
 * Holds five lists of GUIDs, one per kind of item, plus three get-only flags that are always true,
 * since nothing sets them.
 */
using System;
using System.Collections.Generic;

internal class ExportSelection
{
    public bool IsIncluded { get; } = true;
    public bool IsEnabled { get; } = true;
    public bool IsVisible { get; } = true;
    public IList<Guid> Devices { get; }
    public IList<Guid> Geofences { get; }
    public IList<Guid> Drivers { get; }
    public IList<Guid> Implements { get; }
    public IList<Guid> Tasks { get; }

    public ExportSelection(IList<Guid> devices, IList<Guid> geofences,
        IList<Guid> drivers, IList<Guid> implements, IList<Guid> tasks)
    {
        // Each list is stored by reference with no copy or null check, so the caller's later
        // changes show through.
        Devices = devices;
        Geofences = geofences;
        Drivers = drivers;
        Implements = implements;
        Tasks = tasks;
    }
}
