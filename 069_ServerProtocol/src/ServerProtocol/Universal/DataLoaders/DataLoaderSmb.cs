/*
 * Serves device files from a directory tree: each device has a subfolder named by its serial
 * number padded to seven digits, and each file in it is named "serial-yyMMdd…" with an extension
 * for its type. Devices are listed from subfolder names that parse as positive integers. Each file
 * request lists one device folder, keeps the names with the requested extensions and sorts them. A
 * binary search on the date part of the names then finds where to start. Results come lazily from
 * iterators as BinaryFile batches, optionally with the file bytes from an offset. Most paths check
 * the reset event between yields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using ServerProtocol.Structure;
using ServerProtocol.Structure.Version3;
using ServerProtocol.Universal.Requests;

namespace ServerProtocol.Universal.DataLoaders
{
	internal class DataLoaderSmb : DataLoaderBase
	{
		/// <summary>
		/// Used to build the search pattern "serial-*" for a device folder.
		/// </summary>
		private static readonly string FilenameFormat = "{0}-{1}";
		/// <summary>
		/// The date sits right after the first '-' in a file name, and its six characters are what
		/// the search compares and what GetFile parses.
		/// </summary>
		private const string DateFormat = "yyMMdd";
		private const char SNumberAndDateDelimiter = '-';

		/// <summary>
		/// Requested periods are clamped into this range by GetCorrectedDate.
		/// </summary>
		public static readonly DateTime DateMin = new DateTime(2000, 1, 1);
		public static readonly DateTime DateMax = new DateTime(2099, 12, 31);

		public override ServerType ServerType => ServerType.Smb;

		private readonly string _path;

		public DataLoaderSmb(SmbServerAddress serverAddress)
			: base(30 * 1000)
		{
			// Environment variables in the configured path are expanded once, and every later path
			// is combined from this value.
			_path = Environment.ExpandEnvironmentVariables(serverAddress.Path);
		}

		protected override string GetHost()
		{
			return _path;
		}

		/// <summary>
		/// There is no login step for a directory source, so this always reports NoError.
		/// </summary>
		public override ServerErrorCode Authorization()
		{
			return ServerErrorCode.NoError;
		}

		public override IEnumerable<Device[]> GetDevices(System.Threading.ManualResetEventSlim resetEvent)
		{
			try
			{
				// All device folders go into a single batch, each with an empty name; int.Parse
				// cannot fail here because GetDeviceDirNames kept only numeric names. ToArray runs
				// the enumeration inside the try, so IO errors are caught here.
				return new[] {
					GetDeviceDirNames()
						.Select(dir => new DeviceV3(int.Parse(dir), string.Empty))
						.ToArray()
				};
			}
			catch (Exception)
			{
				// Any failure, including IO errors, is reported as NoConnect, and the original
				// exception is dropped.
				throw new DataLoaderException(ServerErrorCode.NoConnect);
			}
		}

		public override IEnumerable<BinaryFile[]> GetFiles(
			RequestType requestType, RequestFileType fileType, IEnumerable<DeviceFilesRequest> requests, System.Threading.ManualResetEventSlim resetEvent)
		{
			// Flattens per-device iterators; a request's directory is only read once the result
			// reaches it.
			return
				from request in requests
				from files in GetFilesOfDevice(requestType, fileType, request, resetEvent)
				select files;
		}

		public override IEnumerable<BinaryFile[]> GetFilesToEnd(RequestType requestType, RequestFileType fileType, IEnumerable<DeviceFilesToEndRequest> requests, System.Threading.ManualResetEventSlim resetEvent)
		{
			// This path takes no reset event, so it has no cancellation checks.
			return
				from request in requests
				from files in GetFilesToEnd(requestType, fileType, request)
				select files;
		}

		public override IEnumerable<BinaryFile[]> GetFiles(
			RequestType requestType, RequestFileType fileType, IEnumerable<Device> devices, System.Threading.ManualResetEventSlim resetEvent, DateTime dateFrom = new DateTime(), DateTime dateTo = new DateTime())
		{
			// Clamps the period; an unset dateFrom becomes DateMin and an unset dateTo becomes
			// DateMax.
			CorrectPeriod(ref dateFrom, ref dateTo);
			var requests = GetFilesRequestsForPeriods(devices, dateFrom, dateTo).ToList();
			return GetFiles(requestType, fileType, requests, resetEvent);
		}

		public override IEnumerable<BinaryFile[]> GetFiles(
			RequestType requestType, RequestFileType fileType, List<FilesRequestForPeriod> requests, System.Threading.ManualResetEventSlim resetEvent)
		{
			return
				from request in requests
				from files in GetFilesOfDevice(requestType, fileType, request.DeviceSerialNumber, request.DateFrom, request.DateTo, resetEvent)
				select files;
		}

		protected override void CorrectPeriod(ref DateTime dateFrom, ref DateTime dateTo)
		{
			dateFrom = GetCorrectedDate(dateFrom);
			// A zero-tick dateTo means the caller left the default, so the period is open to
			// DateMax.
			dateTo = dateTo.Ticks == 0 ? DateMax : GetCorrectedDate(dateTo);
		}

		/// <summary>
		/// Example: 1990-05-01 becomes 2000-01-01, 2150-01-01 becomes 2099-12-31, and any date in
		/// between is returned unchanged.
		/// </summary>
		protected static DateTime GetCorrectedDate(DateTime date)
		{
			if (date < DateMin)
				return DateMin;
			if (date > DateMax)
				return DateMax;
			return date;
		}

		#region for SMB - classic pull from the device directory

		// Example file name (LastFileState.Filename)
		// 4270771-161111_141847-0.bin
		// GetFilesToEnd
		protected IEnumerable<BinaryFile[]> GetFilesToEnd(RequestType requestType, RequestFileType fileType, DeviceFilesToEndRequest request)
		{
			var deviceNumber = request.DeviceSerialNumber;

			var filenames = GetDeviceFileNames(deviceNumber, fileType).ToList();
			filenames.Sort();

			// The serial is padded to seven digits (42 becomes "0000042") to match the folder
			// name.
			string devDirName = deviceNumber.ToString("D7");
			string devPath = Path.Combine(_path, devDirName);

			int firstFileNamePosition = 0;
			bool foundLastDate;
			// False means there are no files or all of them are older than the last known date, so
			// nothing new exists.
			if (!TryFindFilePosition(filenames, request.LastFileState.Date, out firstFileNamePosition, out foundLastDate))
			{
				yield break;
			}

			// Set to the list size, so the second part takes every file after the first one.
			var lastFileNamePosition = filenames.Count;

			// For the first file found: if it has the last known date and the same size, it is
			// skipped as already received; if it has that date and is larger, it is sent from the
			// old size (size 1000, length 1500 gives offset 1000 and 500 bytes); otherwise it is
			// sent whole. All later files are sent whole.
			var files = filenames
				.Skip(firstFileNamePosition)
				.Take(1)
				.Select(filename => new FileInfo(Path.Combine(devPath, filename)))
				.Where(fi => !foundLastDate || !(fi.Length == request.LastFileState.Size))
				.Select(fi => GetFile(fi, requestType == RequestType.HeaderWithData,
									 foundLastDate && fi.Length > request.LastFileState.Size
										 ? request.LastFileState.Size : 0))
				.Union(
					filenames
						.Skip(firstFileNamePosition + 1)
						.Take(lastFileNamePosition - firstFileNamePosition - 1)
						.Select(filename => new FileInfo(Path.Combine(devPath, filename)))
						.Select(fi => GetFile(fi, requestType == RequestType.HeaderWithData))
				);

			// Header-only results go out as one batch; results with data go out one file per
			// batch.
			if (requestType == RequestType.HeaderOnly)
				yield return files.ToArray();
			else
				foreach (var file in files)
					yield return new[] { file };
		}
		
		// GetFilesOfDevice with DeviceFilesRequest
		protected IEnumerable<BinaryFile[]> GetFilesOfDevice(
			RequestType requestType, RequestFileType fileType, DeviceFilesRequest request, System.Threading.ManualResetEventSlim resetEvent)
		{
			var deviceSerialNumber = request.SerialNumber;

			var filenames = GetDeviceFileNames(deviceSerialNumber, fileType).ToList();
			filenames.Sort();
			// The reset event is checked after listing, before any file is produced.
			resetEvent.ThrowCancelIfSet();

			var devDirName = deviceSerialNumber.ToString("D7");
			var devPath = Path.Combine(_path, devDirName);

			foreach (var fileRequest in request.FileRequests)
			{
				// Example file name (LastFileState.Filename)
				// 4270771-161111_141847-0.bin

				int filePosition;
				bool foundRequestedDate;
				// If no file is dated on or after the requested date, this file request yields
				// nothing.
				if (TryFindFilePosition(filenames, fileRequest.Date, out filePosition, out foundRequestedDate))
				{
					var filename = filenames[filePosition];

					// get the file from the filelist with the specified name from request for device
					var fi = new FileInfo(Path.Combine(devPath, filename));
					// The client's offset applies only when the found file is of the requested
					// day; a file of a later day starts at 0.
					var offset = foundRequestedDate ? fileRequest.Offset : 0;
					if (foundRequestedDate)
					{
						// if the data in the requested file have already been received, then request the next file
						if (fi.Length <= fileRequest.Offset)
						{
							// but if it's the last file in the directory, then there's no next file
							if (filePosition >= filenames.Count - 1)
								continue;

							// if the file we requested doesn't contain the requested amount of data, retrieve the next file
							// if the offset of the next file is 0, the data has been sent to the end of the file
							// and the data from the next file must be sent
							filename = filenames[filePosition + 1];
							fi = new FileInfo(Path.Combine(devPath, filename));
							offset = 0;
						}
					}
						// if, from the found position in the file list, we get a file with a different date,
						// then it is a different file and it is sent from its beginning

					var file = GetFile(fi, requestType == RequestType.HeaderWithData, offset);
					// Each file request is answered with a one-file batch, and the reset event is
					// checked after the consumer resumes.
					yield return new[] { file };
					resetEvent.ThrowCancelIfSet();
				}
			}
		}

		// GetFilesOfDevice with additional parameters (deviceSerialNumber, dateFrom, dateTo)
		protected IEnumerable<BinaryFile[]> GetFilesOfDevice(
			RequestType requestType, RequestFileType fileType, int deviceSerialNumber, DateTime dateFrom, DateTime dateTo, System.Threading.ManualResetEventSlim resetEvent)
		{
			var filenames = GetDeviceFileNames(deviceSerialNumber, fileType).ToList();
			filenames.Sort();
			resetEvent.ThrowCancelIfSet();

			var devDirName = deviceSerialNumber.ToString("D7");
			var devPath = Path.Combine(_path, devDirName);

			int firstFileNamePosition;
			// If no file is dated on or after dateFrom, the device yields nothing.
			if (!TryFindFilePosition(filenames, dateFrom, out firstFileNamePosition))
			{
				yield break;
			}
			int lastFileNamePosition;
			// The range ends before the first file on or after dateTo's day, and runs to the end
			// of the list if there is none; if dateTo falls before dateFrom, the count is negative
			// and Take yields nothing.
			if (!TryFindFilePosition(filenames, dateTo, out lastFileNamePosition))
				lastFileNamePosition = filenames.Count;

			foreach (var file in filenames.Skip(firstFileNamePosition).Take(lastFileNamePosition - firstFileNamePosition))
			{
				// Whole files only: the offset is always 0.
				yield return new[] { GetFile(new FileInfo(Path.Combine(devPath, file)), requestType == RequestType.HeaderWithData, 0) };
				resetEvent.ThrowCancelIfSet();
			}
		}
		#endregion

		#region helpers

		private BinaryFile GetFile(FileInfo fileInfo, bool withData, int startPos = 0)
		{
			var filename = fileInfo.Name;
			// The serial is the text before the first '-', and the date is the six characters
			// after it; "4270771-161111_141847-0.bin" gives serial 4270771 and date 2016-11-11.
			var snumstr = filename.Substring(0, filename.IndexOf(SNumberAndDateDelimiter));
			var snum = int.Parse(snumstr);
			var fileType = GetFileTypeFromExtension(fileInfo.Extension);
			return new BinaryFile(
					snum,
					GetDateFromString(filename.Substring(snumstr.Length + 1, DateFormat.Length)),
					fileType)
			{
				// SizeOnClient is the offset the data starts from, so the client can append the
				// returned bytes.
				SizeOnClient = startPos,
				SizeOnServer = (int)fileInfo.Length,
				BinaryData = withData ? GetBinaryData(fileInfo, startPos) : null,
			};
		}

		private IEnumerable<string> GetDeviceDirNames()
		{
			// A missing root yields no devices here, while GetDeviceFileNames reports NoConnect
			// for the same case.
			if (!Directory.Exists(_path))
				return new string[0];

			// Filter dir names
			// int.zero and '-' are not allowed values
			return Directory.EnumerateDirectories(_path)
				.Select(Path.GetFileName)
				.Where(dir => {
					// Keeps only names parsing to a positive integer, so "0000000", "-5" and "abc"
					// are dropped.
					int dirNumber = 0;
					if (int.TryParse(dir, out dirNumber))
						return dirNumber > 0;
					return false;
				});
		}

		private IEnumerable<string> GetDeviceFileNames(int devSerialNumber)
		{
			// A missing root means the share is unreachable, but a missing device folder just
			// means no files.
			if (!Directory.Exists(_path))
				throw new DataLoaderException(ServerErrorCode.NoConnect);

			var devDirName = devSerialNumber.ToString("D7");
			var devPath = Path.Combine(_path, devDirName);
			if (!Directory.Exists(devPath))
				return new string[0];
			// For serial 42 the pattern is "0000042-*.*".
			return Directory.EnumerateFiles(devPath, string.Format(FilenameFormat, devDirName, "*") + ".*")
				.Select(Path.GetFileName);
		}

		/// <summary>
		/// Keeps names ending in any extension the requested type maps to; EndsWith is
		/// case-sensitive.
		/// </summary>
		private IEnumerable<string> GetDeviceFileNames(int devSerialNumber, RequestFileType fileType)
		=> GetDeviceFileNames(devSerialNumber)
				.Where(filename => fileType.ToFileExtensions().Any(filename.EndsWith));

		/// <summary>
		/// Same search, for callers that only need the position.
		/// </summary>
		private static bool TryFindFilePosition(List<string> filenames, DateTime date, out int position)
		{
			bool temp;
			return TryFindFilePosition(filenames, date, out position, out temp);
		}

		/// <summary>
		/// finds the position of the file with the specified date
		/// </summary>
		private static bool TryFindFilePosition(List<string> filenames, DateTime date, out int position, out bool foundRequestedDate)
		{
			// Requires names sorted with the date at the same offset in each; the offset is taken
			// from the first name.
			position = -1;
			foundRequestedDate = false;
			if (filenames == null || !filenames.Any())
				return false;

			int minPosition = 0;
			int maxPosition = filenames.Count - 1;

			var dateString = date.ToString(DateFormat);
			int firstDateSymbolPosition = filenames.First().IndexOf(SNumberAndDateDelimiter) + 1;

			// Example with dates 161110, 161111, 161113: searching 161109 returns 0 here with no
			// day match, 161111 ends at 1 with a match, 161112 ends at 2 without one, and 161114
			// fails on the next check.
			if (CompareFilenameAndDate(filenames[minPosition], dateString, firstDateSymbolPosition) > 0)
			{
				position = minPosition;
				return true;
			}
			if (CompareFilenameAndDate(filenames[maxPosition], dateString, firstDateSymbolPosition) < 0)
				return false;

			// Binary search on the sorted names; it ends at the first file whose date is not
			// earlier.
			while (minPosition < maxPosition)
			{
				// Equal dates move the upper bound down, so the search lands on the first of
				// several files of the same day.
				var midPosition = (minPosition + maxPosition) >> 1;
				int compareResult = CompareFilenameAndDate(filenames[midPosition], dateString, firstDateSymbolPosition);
				if (compareResult > 0)
					maxPosition = midPosition;
				else if (compareResult < 0)
					minPosition = midPosition + 1;
				else
				{
					maxPosition = midPosition;
				}
			}
			// minPosition is the first file whose date is not earlier; foundRequestedDate tells
			// whether that file is of the same day.
			position = minPosition;
			foundRequestedDate = CompareFilenameAndDate(filenames[minPosition], dateString, firstDateSymbolPosition) == 0;
			return true;
		}

		private static int CompareFilenameAndDate(string filename, string dateString, int firstDateSymbolPosition)
		{
			// Compares just the six date characters; being fixed-width digits, their order matches
			// date order.
			return string.Compare(filename, firstDateSymbolPosition, dateString, 0, DateFormat.Length);
		}

		private static byte[] GetBinaryData(FileInfo fileInfo, int startPos)
		{
			// An offset at or past the end gives null data rather than an empty array.
			if (fileInfo.Length <= startPos)
				return null;

			using (var fileStream = new FileStream(fileInfo.FullName, FileMode.Open, FileAccess.Read))
			{
				// The buffer holds only the bytes after startPos, so its length equals what the
				// client lacks.
				var byteData = new byte[fileInfo.Length - startPos];
				fileStream.Seek(startPos, SeekOrigin.Begin);
				fileStream.Read(byteData, 0, byteData.Length);
				return byteData;
			}
		}

		private static FileType GetFileTypeFromExtension(string extension)
		{
			switch (extension)
			{
				case ".bin":
					return FileType.Bin;
				case ".sbin":
					return FileType.SBin;
				case ".route":
					return FileType.Route;
				case ".last":
					return FileType.Last;
				default:
					// Matching is case-sensitive, so an unlisted extension, or ".BIN", throws.
					throw new ArgumentOutOfRangeException("extension", extension);
			}
		}

		private static DateTime GetDateFromString(string str)
		{
			// Throws FormatException when the six characters are not a valid yyMMdd date.
			return DateTime.ParseExact(str, DateFormat, null);
		}
		#endregion
	}
}
