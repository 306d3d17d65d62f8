/*
 * Declares three settings classes, each implementing IAutoGRAPHSettings. Each one exposes a single
 * description string through an explicit interface implementation, plus public auto-properties: a
 * device password, request and download options, and a data-sorting flag.
 */
using GarraTix;

namespace ZennoDor.Modules.OnlineDeviceProvider;

public sealed class DevIndSettings : IAutoGRAPHSettings
{
    string[] IAutoGRAPHSettings.Descriptions => new string[] {"Servers|Server, password for device"};
    public string password { get; set; }
}

public sealed class ModIndSettings : IAutoGRAPHSettings
{
    string[] IAutoGRAPHSettings.Descriptions => new string[]
        { "Servers|Downloading and saved accounts|requests period attempts threads servers" };
    public int requestPeriod { get; set; }
    public bool dontDownloadOldFiles { get; set; }
    public int dontDownloadOldFilesTime { get; set; }
    public int requestAttempts { get; set; }
    public int parallelThreads { get; set; }
    public int batchSize { get; set; }
    public int initialPort { get; set; }

    /// <summary>
    /// Only these three values get non-zero defaults. requestPeriod, parallelThreads and batchSize
    /// start at 0, and both booleans start at false.
    /// </summary>
    public ModIndSettings()
    {
        dontDownloadOldFilesTime= 1;
        requestAttempts = 3;
        initialPort = 2230;
    }
}

public sealed class DataSortSettings : IAutoGRAPHSettings
{
    string[] IAutoGRAPHSettings.Descriptions => new string[] { "Servers|Data sorting|reordering correcting correction sequential" };

    public bool sortData { get; set;}
}
