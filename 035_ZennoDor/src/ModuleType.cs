using System;

namespace ZennoDor
{
    /// <summary>
    /// Bit flags: one module can combine several kinds. Normal is zero, meaning no flag set.
    /// </summary>
    [Flags]
    public enum ModuleType
    {
        Normal = 0,
        MainImageSelector = 0x0001,
        SerialNumberSelector = 0x0002,
        TimeZoneSelector = 0x0004,
        PropertiesRegistry = 0x0008,
        SettingsLogger = 0x0010,
        OLEServer = 0x0020,
        ProcessedAreaCalculation = 0x0040,
        Informer = 0x0080,
        TechControl = 0x0100,
        DeviceDataHandler = 0x0200,
        ParameterMapping = 0x0400,
        // The callers compare with Command for an ordinary module (shown without brackets): the same as Normal.
        Command = Normal,
        // The same kinds as 036's plug-in scan names them; AG is an ordinary module (not one of the host's services), as a
        // new scheme's emptiness check counts them.
        ProcessedAreaCalculationModule = ProcessedAreaCalculation,
        InformerModule = Informer,
        TechControlModule = TechControl,
        AG = Normal,
        // The kinds the web service's parameter settings page leaves out of its module list (PreloadObjectResult); bits of
        // their own, which no module of this program is given.
        Map = 0x0800, Notification = 0x1000, ParametersSprite = 0x2000, PropertyCard = 0x4000, RtMonitor = 0x8000,
        System = 0x10000, ReportTool = 0x20000, Tacho = 0x40000, Toolbar = 0x80000, None = 0x100000, Unknown = 0x200000,

    }

}
