using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using RennoNo.UI.Module.Loading.LoadingTask;
using static RennoNo.UI.Module.ServerDeviceProvider;

namespace RennoNo.UI.Module;

/// <summary>
/// What the last data loader asks of the task maker (ParallelTaskCreator, written from its callers): the loading tasks
/// of the servers' devices that pass the filter, for each file type, and their photo loading tasks.
/// </summary>
public interface IParallelTaskCreator
{
	IEnumerable<IFileLoadingTask> CreateLoadingTasks(IList<ServerKit> serverKits, RequestFileType[] fileTypes, Func<RequestFileType, IDataLoader, IList<Device>, IFileLoadingTask> createTask, Func<Device, bool> deviceFilter = null);

	IEnumerable<IFileLoadingTask> CreatePhotoLoadingTask(IList<ServerKit> serverKits, Func<IDataLoader, IList<Device>, IFileLoadingTask> createTask, Func<Device, bool> deviceFilter = null);
}
