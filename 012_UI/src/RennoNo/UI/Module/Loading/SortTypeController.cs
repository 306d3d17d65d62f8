using System;
using System.Collections.Concurrent;
using System.Linq;
using RennoNo.Module.Sorting;
using ServerProtocol;
using ServerProtocol.Structure;

namespace RennoNo.UI.Module.Loading
{
	/// <summary>
	/// Which of the devices' files are sorted into week files (the local file provider keeps them in the sorted
	/// folder, the sorting watcher sorts them), written from its callers LocalFileProvider and SortingFileWatcher.
	/// </summary>
	public interface ISortTypeController
	{
		FileType[] SortingFileTypes { get; }

		bool ShouldBeSorted(FileType fileType);

		bool ShouldBeSorted(RequestFileType fileType);

		/// <summary>extension: a file's extension without the dot.</summary>
		bool ShouldBeSorted(string extension);
	}

	/// <summary>The record files (.bin, .sbin: what DeviceRecordSorter reads) are sorted; routes and last data are not.</summary>
	public class SortTypeController : ISortTypeController
	{
		public FileType[] SortingFileTypes { get; } = { FileType.Bin, FileType.SBin };

		public bool ShouldBeSorted(FileType fileType) => SortingFileTypes.Contains(fileType);

		public bool ShouldBeSorted(RequestFileType fileType) => fileType == RequestFileType.Bin;

		public bool ShouldBeSorted(string extension)
			=> SortingFileTypes.Any(t => string.Equals(t.ToFileExtension(), extension, StringComparison.OrdinalIgnoreCase));
	}
}

/// <summary>
/// The last file (date and size) the sorting watcher has sorted of each device, written from its calls.
/// </summary>
internal class LastInfoStore
{
	private readonly ConcurrentDictionary<int, LastInfo> _lastInfos = new ConcurrentDictionary<int, LastInfo>();

	public bool HasLastInfo(int deviceId) => _lastInfos.ContainsKey(deviceId);

	public bool TryGetLastInfo(int deviceId, out LastInfo lastInfo) => _lastInfos.TryGetValue(deviceId, out lastInfo);

	public void UpdateLastInfo(int deviceId, LastInfo lastInfo) => _lastInfos[deviceId] = lastInfo;

	public void RemoveLastInfo(int deviceId) => _lastInfos.TryRemove(deviceId, out _);
}
