/*
 * Holds the TELSAFEN connection address, credentials, sync period and per-category switches for
 * routes, segments, stops, check points and vehicles. TELSAFENSynchronizer hands a fresh instance
 * to the host and clamps SyncPeriod when the host validates it.
 */
using GarraTix;

namespace SelriMex;

public class ModComSettings : IAutoGRAPHSettings
{
    /// <summary>
    /// An explicit interface implementation, so it is reachable only through an IAutoGRAPHSettings
    /// reference, and it builds a new one-element array on every read.
    /// </summary>
    string[] IAutoGRAPHSettings.Descriptions => new string[1] { "Настройки АРМ Синхронизатор TELSAFEN (услуга SOA)" };

    public string ConnectionString { get; set; }

    public string Login { get; set; }

    public string Password { get; set; }

    public int SyncPeriod { get; set; }

    public bool SyncRoutes { get; set; }

    public string FwdSubgroupName { get; set; }

    public string BwdSubgroupName { get; set; }

    public bool SyncSegments { get; set; }

    public int SegmentDeviation { get; set; }

    public bool SyncStops { get; set; }

    public int StopRadius { get; set; }

    public bool SyncCheckPoints { get; set; }

    public bool SyncVehicles { get; set; }

    /// <summary>
    /// Login and Password are not assigned here, so they stay null until the host fills them in.
    /// </summary>
    public ModComSettings()
    {
        ConnectionString = "https://service.example/";
        SyncPeriod = 600;
        SyncRoutes = true;
        FwdSubgroupName = "FwdSubgroup";
        BwdSubgroupName = "BwdSubgroup";
        SyncSegments = true;
        SegmentDeviation = 2;
        SyncStops = true;
        StopRadius = 10;
        SyncCheckPoints = true;
        SyncVehicles = true;
    }
}
