/*
 * Adapts a version-5 server to the shared server base: each operation builds typed request
 * objects, sends them over HTTP with a token taken from the credentials, and maps the replies into
 * devices, binary files or route status outcomes. File fetching runs in two phases. First, header
 * requests go out in batches and yield segment responses, raising a billing-state event per
 * device. Then, when data is wanted, those headers become BinaryFile entries that are regrouped by
 * size and downloaded by a loader chosen per file type. Most results come from iterators, so
 * requests are sent only as the caller enumerates, and the reset event is checked between data
 * batches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Newtonsoft.Json;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Requests;
using ServerProtocol.Universal.Version5;

namespace ServerClient
{
	internal partial class ServerAdapter : ServerWithAddress
	{
		private const bool IsSubscribeFeatureCapable = true;

		private readonly NetServerAddress _address;
		private readonly int _threadCount;

		/// <summary>
		/// Evaluates to 52,428,800.
		/// </summary>
		private readonly int _maxGetTransferCount = 50 * 1024 * 1024;
		private readonly IUserCredentials _credentials;

		private const string InfoPath = "/server/get/info";
		private const string LoginPath = "/gettoken";
		private const string DevicesPath = "/userapi/get/userdevices";
		private const string GetInfoPath = "/data/getdatainfo";
		private const string GetRouteInfoPath = "/data/getrouteinfo";
		private const string GetLastInfoPath = "/data/getlastinfo";
		private const string GetDataPath = "/data/getdata";
		private const string GetRoutePath = "/data/getroute";
		private const string GetLastPath = "/data/getlast";
		private const string SetRoutePath = "/data/setroute";

		/// <summary>
		/// GetSchemeLoader refuses servers reporting a version below 5.5.0.
		/// </summary>
		private static readonly Version DataRequestsMinSupportedVersion = new Version(5, 5, 0);

		/// <summary>
		/// The base is built through its parameterless constructor here; _threadCount sets how many
		/// requests go into each header and data batch.
		/// </summary>
		public ServerAdapter(NetServerAddress address, IUserCredentials credentials,
			int transferTryingCount = 2, int threadCount = 10)
		{
			_address = address;
			_credentials = credentials;
			_threadCount = threadCount;
		}

		/// <summary>
		/// Same setup as above, but transferTryingCount is handed to the base constructor.
		/// </summary>
		public ServerAdapter(NetServerAddress address, IUserCredentials credentials, int transferTryingCount,
			int connectTryingCount = 2, int threadCount = 10) : base(transferTryingCount)
		{
			_address = address;
			_credentials = credentials;
			_threadCount = threadCount;
		}

		public override bool SupportPhotoLoading
		{
			get { return true; }
		}

		public override NetServerAddress Address
		{
			get { return _address; }
		}

		public override ServerType ServerType
		{
			get { return ServerType.Version5; }
		}

		public override string Username
		{
			get { return _credentials.Username; }
		}

		/// <summary>
		/// Read anew from the credentials on every access, with this adapter passed in, so each
		/// send below asks for it again.
		/// </summary>
		private string Token
		{
			get { return _credentials.GetToken(this); }
		}


		public override Version GetServerVersion(ManualResetEventSlim resetEvent)
		{
			// The info request carries an empty body and no progress handler.
			var serverBase =
				CreateClient(null)
					.Send<ServerInfo>(BuildUrl(_address, InfoPath), Token, string.Empty, resetEvent);
			return serverBase.Version;
		}

		public override ServerErrorCode Authorization()
		{
			try
			{
				// A blank or whitespace token maps to AuthError; a DataLoaderException raised
				// while obtaining it returns its own code, and other exceptions propagate.
				return !String.IsNullOrWhiteSpace(Token) ? ServerErrorCode.NoError : ServerErrorCode.AuthError;
			}
			catch (DataLoaderException dataLoaderException)
			{
				return dataLoaderException.ErrorCode;
			}
		}

		public override IEnumerable<Device[]> GetDevices(ManualResetEventSlim resetEvent)
		{
			return GetDevices(new MivotixObject(_credentials.Username, ObjectType.User), resetEvent);
		}

		public override IEnumerable<Device[]> GetDevices(IMivotixObject obj, ManualResetEventSlim resetEvent)
		{
			// A null object falls back to the current-user overload, which always passes a
			// non-null object, so this cannot recurse twice.
			if (obj == null)
				return GetDevices(resetEvent);

			var request = new List<ObjectRequest> {new ObjectRequest(obj)};
			var deviceGroups = GetObjects<ObjectRequest, DeviceListObject>(DevicesPath, request, false, resetEvent);


			// All groups are flattened into one array, so the sequence has exactly one element;
			// groups of 3 and 2 devices give a single array of 5.
			return new[] {deviceGroups.SelectMany(d => d.Devices.Select(e => new Device(e.SerialNumber, e.BillingState, e.Parent))).ToArray()};
		}

		public override IEnumerable<BinaryFile[]> GetFiles(RequestType requestType, RequestFileType fileType, IEnumerable<DeviceFilesRequest> requests, ManualResetEventSlim resetEvent)
		{
			if (requestType == RequestType.HeaderWithData)
				return GetFilesWithData(fileType, requests, resetEvent);

			// Only HeaderWithData is served for this request shape; every other request type
			// throws.
			throw new NotSupportedException();
		}

		public override IEnumerable<BinaryFile[]> GetFilesToEnd(RequestType requestType, RequestFileType fileType,
			IEnumerable<DeviceFilesToEndRequest> requests, ManualResetEventSlim resetEvent)
		{
			// Materialized once because the requests feed both the header query and the
			// serial-number dictionary.
			var requestsArray = requests as List<DeviceFilesToEndRequest> ?? requests.ToList();
			var files = GetFilesWithoutData(fileType, requestsArray.Select(ConvertToFileRequest), resetEvent);

			if (requestType == RequestType.HeaderOnly)
			{
				return new[] {ConvertFilesWithoutData(fileType, files)};
			}


			// ToDictionary throws if two requests share a serial number.
			var requestsDic = requestsArray.ToDictionary(e => e.DeviceSerialNumber);
			// Keeps only files the client holds less of than the server; 400 on the client against
			// 1000 on the server is fetched, equal sizes are dropped.
			var incompleteFiles = ConvertFilesToEndWithoutData(files, fileType)
				.Select(e => UpdateFromRequest(e, requestsDic))
				.Where(e => e.SizeOnClient < e.SizeOnServer).ToList();

			return GetFilesWithData(fileType, incompleteFiles, resetEvent);
		}


		public override IEnumerable<BinaryFile[]> GetFiles(RequestType requestType, RequestFileType fileType, IEnumerable<Device> devices,
			ManualResetEventSlim resetEvent, DateTime dateFrom = new DateTime(), DateTime dateTo = new DateTime())
		{
			var requests = GetFilesRequestsForPeriods(devices, dateFrom, dateTo).ToList();
			return GetFiles(requestType, fileType, requests, resetEvent);
		}

		public override IEnumerable<BinaryFile[]> GetFiles(RequestType requestType, RequestFileType fileType,
			List<FilesRequestForPeriod> requests, ManualResetEventSlim resetEvent)
		{
			// Header phase; for HeaderOnly the converted headers come back as one array.
			var files = GetFilesWithoutData(fileType, requests.Select(ConvertToFileRequest), resetEvent);

			if (requestType == RequestType.HeaderWithData)
			{
				return GetFilesWithData(fileType, ConvertFilesToEndWithoutData(files, fileType).ToList(), resetEvent);
			}

			return new[] {ConvertFilesWithoutData(fileType, files)};
		}

		public override IPhotoLoader GetPhotoLoader()
		{
			return new PhotoLoaderV5(this);
		}

		public override IFileManager GetFileManager()
		{
			return new ServerProtocol.Universal.Version5.Files.FileManagerV5(this);
		}

		public override ISchemeLoader GetSchemeLoader()
		{
			// Each call makes a live version request before choosing the loader.
			if (GetServerVersion(null) < DataRequestsMinSupportedVersion)
			{
				throw new NotSupportedException(Messages.GetString2(2839));
			}
			return new SchemeLoaderV5(this);
		}

		public override IUserManager GetUserManager()
		{
			return new UserManagerClient(this);
		}

		public override IDeviceManager GetDeviceManager()
		{
			return new DeviceManagerV5(this);
		}

		public override ITransferManager GetTransferManager()
		{
			return new TransferManagerV5(this);
		}
		
		public override void SetRouteStatus(int serialnumber, int status, string password, ManualResetEventSlim resetEvent)
		{
			var requests = new []
			{
				new StatusResponse
				{
					SerialNumber = serialnumber, 
					Status = status
				}
			};

			// Only the first response is read, and First throws if the server returns none.
			var routeStatus = GetDevicesObjects<StatusResponse, ResultResponse>(SetRoutePath, requests, false, resetEvent)
				.First().Result;
			// Ok returns normally; the three listed failures become DataLoaderException with the
			// matching code and device number.
			switch (routeStatus)
			{
				case FileListResult.Ok:
					return;
				case FileListResult.AccessDenied:
					throw new DataLoaderException(ServerErrorCode.AccessDenied);
				case FileListResult.NoFiles:
					throw new DataLoaderException(ServerErrorCode.UnknownError, "Not found device #" + serialnumber);
				case FileListResult.VirtualPairFailed:
					throw new DataLoaderException(ServerErrorCode.UnknownError, "Device not known by the server #" + serialnumber);
			}
		}

		private IEnumerable<FileSegmentsResponse> GetFilesWithoutData(RequestFileType fileType,
			IEnumerable<DateRangeRequest2> requests, ManualResetEventSlim resetEvent)
		{
			var path = GetFilesInfoPath(fileType);
			// Requests are grouped by ToChunk with _threadCount, and one server call is made per
			// group.
			foreach (var batch in requests.ToChunk(_threadCount))
			{
				var responses = GetDevicesObjects<DateRangeRequest2, FileSegmentsResponse>(path, batch, false, resetEvent);
				foreach (var response in responses)
				{
					// The billing event fires before the response is yielded, so listeners see the
					// state before the caller handles that device.
					OnBillingStateChanged(new BillingStateEventArgs(Host, response.SerialNumber, response.CurrentBillingState));
					yield return response;
				}
			}
		}

		private IEnumerable<BinaryFile[]> GetFilesWithData(RequestFileType fileType, List<BinaryFile> files,
			ManualResetEventSlim resetEvent)
		{
			var client = CreateClient(GetProgressHandler(fileType));
			var loader = GetDataLoader(fileType);
			// The accumulator adds each file's size to the running total, and
			// IsWithinTransferLimit decides when a batch must close, which bounds the data fetched
			// per call.
			var batches = files.ToChunk<BinaryFile, int>((size, file) => size + GetFileSize(file), IsWithinTransferLimit);
			foreach (var batch in batches)
			{
				// Cancellation is checked only between batches, so a batch already sent finishes
				// before the throw.
				resetEvent.ThrowCancelIfSet();
				var fileRequests = ToFileRequests(batch);
				foreach (var file in loader(client, fileRequests, resetEvent))
				{
					// Each downloaded file is yielded as its own one-element array.
					yield return new[] {file};
				}
			}
		}

		private IEnumerable<BinaryFile[]> GetFilesWithData(RequestFileType fileType, IEnumerable<DeviceFilesRequest> requests,
			ManualResetEventSlim resetEvent)
		{
			var client = CreateClient(GetProgressHandler(fileType));
			var loader = GetDataLoader(fileType);
			foreach (var batch in SplitRequests(requests))
			{
				resetEvent.ThrowCancelIfSet();
				foreach (var file in loader(client, batch, resetEvent))
				{
					yield return new[] {file};
				}
			}
		}

		private IEnumerable<BinaryFile> LoadFilesData(string path, IEnumerable<DeviceFilesRequest> requests,
			ProxyableHttpClient client, ManualResetEventSlim resetEvent)
		{
			Assertion.Write(true, string.Format(Messages.GetString2(8139), path));
			foreach (var batch in requests.ToChunk(_threadCount))
			{
				// Each group is wrapped in a device list and serialized to JSON as the request
				// body.
				var requestList = new DeviceListBase<DeviceFilesRequest> {Objects = batch.ToList()};
				var json = JsonConvert.SerializeObject(requestList);
				var loadedFiles = client.Send(Token, BuildUrl(_address, path), json, resetEvent)
					.Where(e => e.BinaryData != null && e.BinaryData.Any());
				foreach (var file in loadedFiles)
				{
					yield return file;
				}
			}
		}

		private static IEnumerable<BinaryFile> ConvertFilesToEndWithoutData(IEnumerable<FileSegmentsResponse> responses,
			RequestFileType fileType)
		{
			// Materialized once; an empty input yields nothing, which also keeps Max below from
			// throwing on an empty sequence.
			var responsesList = responses.ToListWithCast<FileSegmentsResponse>();
			if (!responsesList.Any())
				yield break;

			var maxCount = responsesList.Select(e => e.Files.Count).Max();
			// Files are interleaved by index across devices: device A with 3 files and B with 1
			// give A0, B0, A1, A2.
			for (var index = 0; index < maxCount; index++)
			{
				foreach (var response in responsesList)
				{
					if (response.Files.Count <= index)
						continue;

					yield return CreateBinaryFile(response.SerialNumber, response.Files[index], fileType);
				}
			}
		}
	}
}
