using System;
using System.Threading;
using ServerProtocol;
using ServerProtocol.Structure;

namespace RennoNo.UI.Module.Loading
{
	/// <summary>
	/// The local store of the devices' data files as the loading tasks and the explorer use it (LocalFileProvider is
	/// one): whether it can be used, where it is, the last file of a device and a file's place.
	/// </summary>
	public interface IFileProvider
	{
		bool IsAvailable { get; }

		string DataPath { get; }

		BinaryFile GetFile(BinaryFile binaryFile, bool withData = false);

		BinaryFile GetLastFileInfo(int deviceNumber, RequestFileType fileType);

		string GetDirectoryPath(int deviceNumber, bool unsortedRequired);

		string GetFullFileName(IBinaryFile binaryFile);

		/// <summary>The device's files of the kinds in the folder (the sorting watcher compares them; includeInvalid: those marked invalid too).</summary>
		System.Collections.Generic.IEnumerable<string> GetFileNames(int deviceNumber, string directory, bool includeInvalid, params FileType[] fileTypes);
	}

	/// <summary>What is done with a file a loading task has received (stored, and sorted when the loading is full).</summary>
	public interface ILoadedFileHandler
	{
		void Handle(BinaryFile binaryFile, bool fullLoading);
	}

	/// <summary>
	/// Exclusive use of a device's data folder while files are written to it: the lock returns a key (null when the
	/// folder is not had: at once, or within the timeout, trying every interval until the cancel event is set), which
	/// the unlock takes back.
	/// </summary>
	public interface IDirectoryLocker
	{
		object LockDeviceDirectory(int deviceSerialNumber, RequestFileType fileType);

		object LockDeviceDirectory(int deviceSerialNumber, RequestFileType fileType, TimeSpan interval, TimeSpan timeout, ManualResetEventSlim cancel);

		void UnlockDeviceDirectory(object lockingKey);
	}

	/// <summary>
	/// Exclusive use of a device's photo folder while photos are written to it (DeviceCacheBase): the lock returns a
	/// key (null when the folder is not had: at once, or within the timeout, trying every interval until the cancel
	/// event is set), which the unlock takes back.
	/// </summary>
	public interface IPhotoDirectoryLocker
	{
		object LockDeviceDirectory(int deviceSerialNumber);

		object LockDeviceDirectory(int deviceSerialNumber, TimeSpan interval, TimeSpan timeout, ManualResetEventSlim cancel);

		void UnlockDeviceDirectory(object lockingKey);
	}

	/// <summary>How a loading task asks for files: everything in its period (Full) or only what is new (Delta).</summary>
	public enum LoadingMode
	{
		Full,
		Delta,
	}
}
