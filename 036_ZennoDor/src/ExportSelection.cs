using System;
using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// A class for generating a partial summary of available entities
/// </summary>
internal class ExportSelection
{
    /// <summary>
    /// The three flags are readonly and set only here, so every instance reports true; no
    /// constructor or setter can turn them off.
    /// </summary>
    private readonly bool isExportEnabled = true;
    /// <summary>
    /// Always-set export flag
    /// </summary>
    public bool IsExportEnabled => isExportEnabled;

    private readonly bool isPreviewEnabled = true;
    /// <summary>
    /// Always-set preview flag
    /// </summary>
    public bool IsPreviewEnabled => isPreviewEnabled;

    private readonly bool isValidationEnabled = true;
    /// <summary>
    /// Always-set validation flag
    /// </summary>
    public bool IsValidationEnabled => isValidationEnabled;

    /// <summary>
    /// Being an IList, holders of this property can add or remove entries, and every other holder
    /// of the same list sees the change.
    /// </summary>
    private readonly IList<Guid> devices;
    /// <summary>
    /// List of device Guids available for selection
    /// </summary>
    public IList<Guid> Devices => devices;

    private readonly IList<Guid> geofences;
    /// <summary>
    /// List of geofence Guids available for selection
    /// </summary>
    public IList<Guid> Geofences => geofences;

    private readonly IList<Guid> drivers;
    /// <summary>
    /// List of driver Guids available for selection
    /// </summary>
    public IList<Guid> Drivers => drivers;

    private readonly IList<Guid> implements;
    /// <summary>
    /// List of implement Guids available for selection
    /// </summary>
    public IList<Guid> Implements => implements;

    private readonly IList<Guid> tasks;
    /// <summary>
    /// List of task Guids available for selection
    /// </summary>
    public IList<Guid> Tasks => tasks;

    /// <summary>
    /// Initializes a new copy of the class with the specified parameters
    /// </summary>
    /// <param name="devices">List of device Guids available for selection</param>
    /// <param name="geofences">List of geofence Guids available for selection</param>
    /// <param name="drivers">List of driver Guids available for selection</param>
    /// <param name="implements">List of implement Guids available for selection</param>
    /// <param name="tasks">List of task Guids available for selection</param>
    public ExportSelection(IList<Guid> devices, IList<Guid> geofences, IList<Guid> drivers, IList<Guid> implements, IList<Guid> tasks)
    {
        // The lists are stored as passed, not copied, so later changes by the caller show through
        // these properties; null is accepted and passed on as null.
        this.devices = devices;
        this.geofences = geofences;
        this.implements = implements;
        this.drivers = drivers;

        // Constructor arguments are matched by name, not position, so reordering these assignments
        // changes nothing, but swapping two parameters of the same type at a call site would
        // compile silently.
        this.tasks = tasks;
    }
}
