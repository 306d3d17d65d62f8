using System.IO;
using ServerProtocol;
using ServerProtocol.Universal;

namespace RennoNo.UI.Module.Loading.LoadingTask.AdditionalLoading;

// The concrete tachograph and log tasks the module makes (TachoLoader, StartLogLoadingTask), in no 012 file: written
// from 011's older TachoLoadingTaskAll (src/Module/Loading/LoadingTask/TachoLoadingTaskBase.cs) over 012's bases. Each
// loads what it has not yet got (Delta) of its kind of file from each device.

/// <summary>The tachograph files (.ddd in the device's "tacho" folder) of the devices.</summary>
public class TachoLoadingTaskAll : TachoLoadingTaskBase
{
    public TachoLoadingTaskAll(IFileManager fileManager, ICommonFileProvider fileProvider, IEnumerable<int> devices)
        : base(fileManager, fileProvider, devices, LoadingMode.Delta)
    {
    }

    protected override Dictionary<int, List<CommonFile>> Prepare()
    {
        var result = new Dictionary<int, List<CommonFile>>();
        foreach (var device in Devices)
        {
            result.Add(device, FileManager.GetDeviceFileList(device, CommonFileType).OfType<CommonFile>()
                .Where(e => string.Equals(Path.GetDirectoryName(e.Name), Directory, StringComparison.InvariantCultureIgnoreCase)
                    && e.Name.EndsWith(FileExtension, StringComparison.InvariantCultureIgnoreCase))
                .ToList());
            ResetEvent.ThrowCancelIfSet();
        }
        return result;
    }
}

/// <summary>The log files (.txt in the device's "log" folder) of the devices.</summary>
public class LogLoadingTaskAll : LogLoadingTaskBase
{
    public LogLoadingTaskAll(IFileManager fileManager, ICommonFileProvider fileProvider, IEnumerable<int> devices)
        : base(fileManager, fileProvider, devices, LoadingMode.Delta)
    {
    }

    protected override Dictionary<int, List<CommonFile>> Prepare()
    {
        var result = new Dictionary<int, List<CommonFile>>();
        foreach (var device in Devices)
        {
            result.Add(device, FileManager.GetDeviceFileList(device, CommonFileType).OfType<CommonFile>()
                .Where(e => e.Name.StartsWith(Directory, StringComparison.InvariantCultureIgnoreCase)
                    && e.Name.EndsWith(FileExtension, StringComparison.InvariantCultureIgnoreCase))
                .ToList());
            ResetEvent.ThrowCancelIfSet();
        }
        return result;
    }
}
