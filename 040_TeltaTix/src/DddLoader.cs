using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DataLoader;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using ServerProtocol.Universal.DataLoaders;
using Socks;

namespace TeltaTix
{
    /// <summary>
    /// Обработчик протокола DDD1.0
    /// </summary>
	public partial class DddLoader: DataLoader.IDataLoader
	{
		/// <summary>
		/// Every instance shares the static token repository and loader creator below, so access
		/// tokens are kept per process rather than per loader.
		/// </summary>
		private readonly ServerProtocol.Universal.IDataLoader dataLoader;
		private readonly ServerProtocol.Universal.IFileManager fileManager;
		private ServerVersion currentVersion;
		private readonly string host;
		private readonly int port;
		private readonly string userLogin;
		private readonly string userPassword;
		private readonly bool authenticationSupported;
		/// <summary>
		/// Static, so every DddLoader in the process reads and writes the same token store.
		/// </summary>
		private static readonly IAccessTokenRepository accessTokenRepository = new AccessTokenRepository();
		/// <summary>
		/// The one creator builds the protocol loader for every instance and hands each one the
		/// shared token repository.
		/// </summary>
		private static readonly IDataLoaderCreator dataLoaderCreator = new DataLoaderCreator(accessTokenRepository, null);		
		private bool includeUnavailableFiles;
		private int connectionTimeout;
		private bool useCompression;
		private readonly UserRights capabilities;
		/// <summary>
		/// Backing delegate for OnDataArrived. The event accessors only ever replace it through a
		/// compare-and-swap, never by a plain assignment.
		/// </summary>
		private OnDataArrived dataArrived;

		/// <summary>
		/// Reads and writes go straight to the wrapped protocol loader, so a proxy set here
		/// replaces the one given to the constructor.
		/// </summary>
		public IProxyClient ProxyClient
		{
			get
			{
				return dataLoader.ProxyClient;
			}
			set
			{
				dataLoader.ProxyClient = value;
			}
		}

		/// <summary>
		/// Picks the protocol generation once: v4 builds a version 4 server description and
		/// anything else builds version 5. The choice is fixed for the lifetime of the instance.
		/// </summary>
		public DddLoader(IProxyClient proxyClient, string host, int port, string login, string password, bool v4 = false)
        {
			IServerAddress serverAddress = new NetServerAddress(host, port);            
			IUserCredentials userCredentials = new BasicUserCredentials(login, password, false);
            ServerProtocol.Structure.Server server = v4 ? new ServerProtocol.Structure.Version4.ServerV4() : new ServerProtocol.Structure.Version5.ServerV5();            
            server.Address = serverAddress;
			// The file manager is taken from this loader, so both must be created in this order.
			// The proxy is set on the same loader right after.
			dataLoader = dataLoaderCreator.Create(server, userCredentials, 30000, -1);
			dataLoader.ProxyClient = proxyClient;
			// All file operations below go through this single file manager. It belongs to the
			// loader and shares its proxy and credentials.
			fileManager = dataLoader.GetFileManager();
			this.host = host;
			this.port = port;
			this.userLogin = login;
			this.userPassword = password;
		}
		
		public ServerVersion CurrentVersion
		{
			get
			{
				return currentVersion;
			}
			set
			{
				currentVersion = value;
			}
		}
		
		public string Host
		{
			get
			{
				return host;
			}
		}
		
		public int Port
		{
			get
			{
				return port;
			}
		}
		
		public string UserLogin
		{
			get
			{
				return userLogin;
			}
		}
		
		public string UserPassword
		{
			get
			{
				return userPassword;
			}
		}
		
		public bool AuthenticationSupported
		{
			get
			{
				return authenticationSupported;
			}
		}
		
		public bool IncludeUnavailableFiles
		{
			get
			{
				return includeUnavailableFiles;
			}
			set
			{
				includeUnavailableFiles = value;
			}
		}
		
		public int ConnectionTimeout
		{
			get
			{
				return connectionTimeout;
			}
			set
			{
				connectionTimeout = value;
			}
		}
		
		public bool UseCompression
		{
			get
			{
				return useCompression;
			}
			set
			{
				useCompression = value;
			}
		}
		
		public UserRights Capabilities
		{
			get
			{
				return capabilities;
			}
		}
		
		/// <summary>
		/// Событие возврата данных с помощью <see cref="DataLoader.IDataLoader.GetDataAsync(DataLoader.RequestData,DataLoader.FileProgressDelegate)" />/>.
		/// </summary>
		public event OnDataArrived OnDataArrived
		{
			add
			{			    
				// Lock-free subscribe. Combine builds a new delegate without changing the old one.
				// CompareExchange stores it only if no other thread replaced the field in the
				// meantime; otherwise the loop retries with the newer value, so concurrent
				// subscriptions are never lost.
				OnDataArrived onDataArrived;
                OnDataArrived current = dataArrived;
				do
				{
					onDataArrived = current;
					var onDataArrived2 = (OnDataArrived)System.Delegate.Combine(onDataArrived, value);
					// The call returns the value the field held before the swap. It equals the
					// snapshot only when this thread's swap succeeded.
					current = System.Threading.Interlocked.CompareExchange(ref dataArrived, onDataArrived2, onDataArrived);
				}
				while (current != onDataArrived);
			}
			remove
			{
				// Same compare-and-swap retry as in add. Removing a handler that was never added
				// leaves the delegate unchanged, and the loop still ends after one pass.
				OnDataArrived onDataArrived;
                OnDataArrived current = dataArrived;
				do
				{
					onDataArrived = current;
					var onDataArrived2 = (OnDataArrived)System.Delegate.Remove(onDataArrived, value);
					current = System.Threading.Interlocked.CompareExchange(ref dataArrived, onDataArrived2, onDataArrived);
				}
				while (current != onDataArrived);
			}
		}
		
		/// <summary>
		/// Асинхронно отменяет текущую операцию и создает событие <see cref="DataLoader.IDataLoader.OnDataArrived" />.
		/// </summary>
		public void CancelAsync()
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Создает экземпляр запроса <see cref="DataLoader.RequestData" />.
		/// </summary>
		/// <returns>Созданный экземпляр запроса.</returns>
		/// <param name="serial">Серийный номер прибора или 0 — если его нужно определить.</param>
		/// <param name="pass">Пароль/ключ доступа или пустая строка — отсутствует.</param>
		/// <param name="lastFileName">Имя файла, с которого нужно начать выгрузку.</param>
		/// <param name="lastFileLength">Длина последнего выгруженного файла.</param>
		/// <param name="Tag">Пользовательский объект, по которому можно однозначно идентифицировать отдельный результат выполнения запроса, если он выполняется асинхронно.</param>
		public RequestData CreateRequest(int serial, string pass, string lastFileName = "", int lastFileLength = 0, object Tag = null)
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Возвращает информацию о сервере.
		/// </summary>
		public ServerInfo GetServerInfo()
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Запрашивает текущие списки файлов на сервере.
		/// </summary>
		/// <returns>Задача, возвращающая перечисление полученных данных.</returns>
		/// <param name="devices">Списки запросов.</param>
		public Task<IEnumerable<ResponseDataHeader>> GetDataHeaderAsync(IEnumerable<RequestData> devices)
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Запрашивает текущие списки файлов на сервере.
		/// </summary>
		/// <returns>Перечисление полученных данных.</returns>
		/// <param name="devices">Списки запросов.</param>
		public IEnumerable<ResponseDataHeader> GetDataHeader(IEnumerable<RequestData> devices)
        {
			throw new System.NotImplementedException();
		}

		/// <summary>
		/// Асинхронно запрашивает файлы с сервера.
		/// </summary>
		/// <returns>Задача, возвращающая данные документа.</returns>
		/// <param name="request">Список запросов.</param>
		/// <param name="progress">Метод, вызываемый при получении каждой порции данных.</param>
		public Task<ResponseData> GetDataAsync(RequestData request, FileProgressDelegate progress = null)
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Асинхронно запрашивает файлы с сервера.
		/// </summary>
		/// <returns>Задача, возвращающая данные документа.</returns>
		/// <param name="serial">Серийный номер прибора или 0 — если его нужно определить.</param>
		/// <param name="pass">Пароль/ключ доступа или пустая строка — отсутствует.</param>
		/// <param name="lastFileName">Имя файла, с которого нужно начать выгрузку.</param>
		/// <param name="lastFileLength">Длина последнего выгруженного файла.</param>
		/// <param name="progress">Метод, вызываемый при получении каждой порции данных.</param>
		public Task<ResponseData> GetDataAsync(int serial, string pass, string lastFileName = "", int lastFileLength = 0, FileProgressDelegate progress = null)
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Асинхронно запрашивает файлы с сервера.
		/// </summary>
		/// <returns>Задача, возвращающая данные документов.</returns>
		/// <param name="devices">Список запросов.</param>
		/// <param name="initResponse">Метод, вызываемый до загрузки данных.</param>
		/// <param name="progress">Метод, вызываемый при получении каждой порции данных.</param>
		/// <param name="loadRoutes">Загружать файлы маршрутов.</param>
		public Task<IEnumerable<ResponseData>> GetDataAsync(IEnumerable<RequestData> devices, FileTotalInfoDelegate initResponse = null, FileProgressDelegate progress = null, bool loadRoutes = false)
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Запрашивает файлы с сервера.
		/// </summary>
		/// <returns>Данные документов.</returns>
		/// <param name="devices">Список запросов.</param>
		/// <param name="initResponse">Метод, вызываемый до загрузки данных.</param>
		/// <param name="progress">Метод, вызываемый при получении каждой порции данных.</param>
		/// <param name="loadRoutes">Загружать файлы маршрутов.</param>		
		public IEnumerable<ResponseData> GetData(IEnumerable<RequestData> devices, FileTotalInfoDelegate initResponse = null, FileProgressDelegate progress = null, bool loadRoutes = false)
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Асинхронно запрашивает текущие координаты устройств.
		/// </summary>
		/// <returns>Задача, возвращающая последние данные.</returns>
		/// <param name="devices">Список запросов.</param>
		public Task<IEnumerable<ResponseLastPosition>> GetLastPositionAsync(IEnumerable<RequestLastPosition> devices)
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Запрашивает текущие координаты устройств.
		/// </summary>
		/// <returns>Последние данные.</returns>
		/// <param name="devices">Список запросов.</param>		
		public IEnumerable<ResponseLastPosition> GetLastPosition(IEnumerable<RequestLastPosition> devices)
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Асинхронно запрашивает список устройств.
		/// </summary>
		/// <returns>Задача, возвращающая список устройств.</returns>
		/// <param name="userName">Имя пользователя или <see langword="null" />, если запрашивается для текущего.</param>
		public Task<GetDeviceListResult> GetDeviceListAsync(string userName = null)
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Запрашивает список устройств.
		/// </summary>
		/// <returns>Список устройств.</returns>
		/// <param name="userName">Имя пользователя или <see langword="null" />, если запрашивается для текущего.</param>		
		public GetDeviceListResult GetDeviceList(string userName = null)
        {
			// Any userName passed in is not forwarded: the request is always made for the account
			// the loader was built with.
			var devices = dataLoader.GetDevices(null);
			// The reported rights are always User, whatever the server would grant.
			var type = UserRights.User;
			// The server result is a sequence of groups, and it is flattened into one sequence of
			// serial numbers. A device that appears in several groups is listed once per group.
			return new GetDeviceListResult(type, devices.SelectMany(d => d.Select(x => x.SerialNumber)));
		}
		
		/// <summary>
		/// Запрашивает список файлов устройства.
		/// </summary>
		/// <returns>Список файлов устройства.</returns>
		/// <param name="devicePelrimex">Серийный номер устройства.</param>
		/// <param name="source">Получаемые отдельно типы файлов устройства.</param>
		/// <exception cref="ArgumentOutOfRangeException">В случае, если <paramref name="source" /> равен неизвестному значению.</exception>
		public Dictionary<int, GetFileListResult> GetFileList(int[] devicePelrimex, FileSource source)
		{
			// The source is converted before the loop, so an unknown value throws
			// ArgumentOutOfRangeException even when devicePelrimex is empty.
			CommonFileType type = ToCFilers(source);
			// The capacity is only a hint. Devices that get skipped leave the dictionary smaller
			// than devicePelrimex.
			var ret = new Dictionary<int, GetFileListResult>(devicePelrimex.Length);
			for (int i = 0; i < devicePelrimex.Length; ++i)
			{
				var id = devicePelrimex[i];
				IEnumerable<ICommonFile> files;
				try
				{
					// One server request per device, made in array order.
					files = fileManager.GetDeviceFileList(id, type);
				}
				catch (ServerProtocol.Universal.DataLoaderException e)
				{
					// Only FileNotExists is treated as "nothing to list". That device gets no key
					// in the result. Any other server error propagates and discards the lists
					// already gathered for earlier devices.
					if (e.ErrorCode != ServerProtocol.ServerErrorCode.FileNotExists)
						throw;
					continue;
				}
				// ToArray runs the projection at once, so files is enumerated only while it is
				// still valid for this device.
				GetFileListResult result = new GetFileListResult(files.Select(x => new RUserFile
				{
					FileName = x.Name,
					DT = x.ModificationDateTime,
					Content = x.Content,
					Length = x.Size,
					Hash = x.Hash,
					InheritedType = (RObjectType)(x.Parent == null ? 0 : (int)x.Parent.Type),
					InheritedName = x.Parent?.Name
				}).ToArray(), dataLoader.Username);
				// The item fields describe the device and source, and they are only known here, so
				// they are filled in after the result is built.
				var items = result.Items;
				for (int j = 0; j < items.Length; j++)
				{
					// This cast assumes the result exposes its items as GetFileItem. Any other
					// item type throws InvalidCastException here.
					var item = (GetFileItem)items[j];
					item.DeviceID = id;
					item.Source = source;
				}
				// A device id that repeats in devicePelrimex makes Add throw ArgumentException, because
				// its result was already stored.
				ret.Add(id, result);
			}
			// On an empty devicePelrimex array this returns an empty dictionary, without contacting the
			// server.
			return ret;
		}
		
		/// <summary>
		/// Запрашивает файлы с сервера.
		/// </summary>
		/// <returns>Данные файлов.</returns>
		/// <param name="items">Список запросов.</param>
		/// <param name="progressDelegate">Делегат для уведомления о ходе выполнения операции.</param>
		/// <exception cref="ArgumentOutOfRangeException">В случае, если источник файла равен неизвестному значению.</exception>
		public IEnumerable<GetFileItem> GetFile(ResponseFileItem[] items, FileProgressDelegate progressDelegate = null)
		{
			// This is an iterator: nothing is requested until the caller enumerates it, and errors
			// surface during that enumeration, not at the call. Requests are batched as one call
			// per device and source pair.
			var grouped = items.GroupBy(x => x.DeviceID);
			foreach (var device in grouped)
			{
				int id = device.Key;
				// Inside a device, files are split by source, because the server call takes one
				// file type at a time.
				var types = device.GroupBy(x => x.Source);
				foreach (var type in types)
				{
					// Converted per group, so an unknown source throws only when its group is
					// reached. Items yielded before that point have already been handed to the
					// caller.
					var cType = ToCFilers(type.Key);
					IEnumerable<ICommonFile> files;
					try
					{
						// Only the names are sent. The length, hash and other fields of the
						// request items are ignored.
						files = fileManager.GetDeviceFiles(id, cType, type.Select(x => x.FileName));
					}
					catch (ServerProtocol.Universal.DataLoaderException e)
					{
						// FileNotExists skips the whole device and source group and yields nothing
						// for it. Other errors end the enumeration.
						if (e.ErrorCode != ServerProtocol.ServerErrorCode.FileNotExists)
							throw;
						continue;
					}
					// The output reflects what the server returned, so its count and order can
					// differ from the request: names missing on the server yield no item.
					foreach (var file in files)
					{
						// The parent name, which is null for files without a parent, goes first
						// and the file name second. Source is not set on the returned items.
						yield return new ResponseFileItem(file.Parent?.Name, file.Name)
						{
							DeviceID = id,
							Modified = file.ModificationDateTime,
							Hash = file.Hash,
							Data = file.Content,
							Length = file.Size
						};
					}
				}
			}
		}

		/// <summary>
		/// Асинхронно записывает данные на сервер.
		/// </summary>
		/// <returns>Задача, возвращающая список ответов сервера.</returns>
		/// <param name="files">Данные файлов.</param>
		/// <param name="progressDelegate">Делегат для уведомления о ходе выполнения операции.</param>
		public Task<IEnumerable<ResponsePutFile>> PutFileAsync(RequestPutFile[] files, FileGetPutDelegate progressDelegate = null)
        {
			// The task runs PutFile to the end and returns the collected responses, so the files
			// are sent once, inside the task.
			return Task.Factory.StartNew<IEnumerable<ResponsePutFile>>(() => PutFile(files, progressDelegate).ToArray());
		}
		
		/// <summary>
		/// Записывает данные на сервер.
		/// </summary>
		/// <returns>Ответ сервера.</returns>
		/// <param name="files">Данные файлов.</param>
		/// <param name="progressDelegate">Делегат для уведомления о ходе выполнения операции.</param>
		/// <exception cref="ArgumentOutOfRangeException">В случае, если источник файла равен неизвестному значению.</exception>
		public IEnumerable<ResponsePutFile> PutFile(RequestPutFile[] files, FileGetPutDelegate progressDelegate = null)
		{
			// This is an iterator, so uploads happen only as the result is enumerated, one call
			// per device and source pair. If enumeration stops early, later groups are never sent.
			var grouped = files.GroupBy(x => x.DeviceID);
			foreach (var device in grouped)
			{
				int id = device.Key;
				var types = device.GroupBy(x => x.Source);
				foreach (var type in types)
				{
					// An unknown source throws when its group is reached, after the earlier groups
					// have already been uploaded.
					var cType = ToCFilers(type.Key);
					try
					{
						// The whole group is sent in one call, using name and data only. The
						// Length field of the request is not sent.
						fileManager.AddDeviceFiles(id, cType, type.Select(x => new CommonFile(x.FileName, x.Data)));
					}
					catch (ServerProtocol.Universal.DataLoaderException e)
					{
						// FileNotExists drops the group silently, and no responses are yielded for
						// its files. Any other error ends the enumeration with the earlier groups
						// already stored.
						if (e.ErrorCode != ServerProtocol.ServerErrorCode.FileNotExists)
							throw;
						continue;
					}
					// Responses are produced only after the group's upload call returns without
					// error. They are built from the request, not from a server reply.
					foreach (var file in type)
					{
                        var ret = new ResponsePutFile
                        {
                            FileName = file.FileName,
                            Length = file.Length,
                            Offset = 0
                        };
                        yield return ret;
					}
				}
			}
		}

		/// <summary>
		/// Maps the loader's file sources onto the protocol file types. Only these four sources are
		/// supported; every other value, including new enum members, throws
		/// ArgumentOutOfRangeException named "source".
		/// </summary>
		private static CommonFileType ToCFilers(FileSource source)
		{
			switch (source)
			{
				case FileSource.MemoryCartridge:
					return CommonFileType.MemoryCartridge;
				// External memory corresponds to the external flash type.
				case FileSource.ExternalMemory:
					return CommonFileType.ExternalFlash;
				// Internal memory corresponds to the internal flash type.
				case FileSource.IntrenalMemory:
					return CommonFileType.InternalFlash;
				case FileSource.UserRoutes:
					return CommonFileType.UserRoutes;
				default:
					throw new System.ArgumentOutOfRangeException("source", source, null);
			}
		}
		
		/// <summary>
		/// Асинхронно запрашивает список файлов устройства.
		/// </summary>
		/// <returns>Задача, возвращающая список файлов устройства.</returns>
		/// <param name="userName">Имя пользователя или <see langword="null" />, если запрашивается для текущего.</param>
		public Task<GetFileListResult> GetFileListAsync(string userName = null)
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Асинхронно запрашивает список файлов устройства.
		/// </summary>
		/// <returns>Задача, возвращающая список файлов устройства.</returns>
		/// <param name="deviceId">Серийный номер устройства.</param>
		/// <param name="source">Получаемые отдельно типы файлов устройства.</param>
		/// <param name="PhotoListFrom">Дата и время от которых необходимо выгружать список файлов.</param>
		/// <param name="PhotoListTo">Дата и время до которых необходимо выгружать список файлов.</param>
		public Task<GetFileListResult> GetFileListAsync(int deviceId, FileSource source, DateTime? PhotoListFrom = null, DateTime? PhotoListTo = null)
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Асинхронно запрашивает список файлов устройства.
		/// </summary>
		/// <returns>Задача, возвращающая список файлов устройства.</returns>
		/// <param name="source">Получаемые отдельно типы файлов устройства.</param>
		/// <param name="deviceId">Серийные номера устройств.</param>
		/// <param name="PhotoListFrom">Дата и время от которых необходимо выгружать список файлов.</param>
		/// <param name="PhotoListTo">Дата и время до которых необходимо выгружать список файлов.</param>
		public Task<Dictionary<int, GetFileListResult>> GetFileListAsync(int[] deviceId, FileSource source, DateTime? PhotoListFrom = null, DateTime? PhotoListTo = null)
		{
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Асинхронно запрашивает список файлов пользователей.
		/// </summary>
		/// <returns>Задача, возвращающая список файлов устройства.</returns>
		/// <param name="users">Список логинов пользователей.</param>
		public Task<Dictionary<string, GetFileListResult>> GetFileListAsync(params string[] users)
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Запрашивает список файлов устройства.
		/// </summary>
		/// <returns>Список файлов устройства.</returns>
		/// <param name="userName">Имя пользователя или <see langword="null" />, если запрашивается для текущего.</param>		
		public GetFileListResult GetFileList(string userName = null)
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Запрашивает список файлов устройства.
		/// </summary>
		/// <returns>Список файлов устройства.</returns>
		/// <param name="deviceId">Серийный номер устройства.</param>
		/// <param name="source">Получаемые отдельно типы файлов устройства.</param>
		/// <param name="PhotoListFrom">Дата и время от которых необходимо выгружать список файлов.</param>
		/// <param name="PhotoListTo">Дата и время до которых необходимо выгружать список файлов.</param>		
		public GetFileListResult GetFileList(int deviceId, FileSource source, DateTime? PhotoListFrom = null, DateTime? PhotoListTo = null)
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Запрашивает список файлов пользователей.
		/// </summary>
		/// <returns>Список файлов устройства.</returns>
		/// <param name="users">Список логинов пользователей.</param>		
		public Dictionary<string, GetFileListResult> GetFileList(params string[] users)
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Запрашивает списки файлов устройств.
		/// </summary>
		/// <returns>Списки файлов устройств.</returns>
		/// <param name="deviceId">Серийные номера устройств.</param>
		/// <param name="source">Получаемые отдельно типы файлов устройства.</param>
		/// <param name="PhotoListFrom">Дата и время от которых необходимо выгружать список файлов.</param>
		/// <param name="PhotoListTo">Дата и время до которых необходимо выгружать список файлов.</param>		
		public Dictionary<int, GetFileListResult> GetFileList(int[] deviceId, FileSource source, DateTime? PhotoListFrom = null, DateTime? PhotoListTo = null)
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Асинхронно запрашивает файл из указанного источника.
		/// </summary>
		/// <returns>Задача, возвращающая блок байт.</returns>
		/// <param name="item">Запрашиваемый файл.</param>
		/// <param name="progressDelegate">Делегат для уведомления о ходе выполнения операции.</param>
		public Task<byte[]> GetFileAsync(ResponseFileItem item, FileProgressDelegate progressDelegate = null)
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Асинхронно запрашивает файл из указанного источника.
		/// </summary>
		/// <returns>Задача, возвращающая блок байт.</returns>
		/// <param name="userName">Имя пользователя или <see langword="null" />, если запрашивается для текущего.</param>
		/// <param name="fileName">Имя файла.</param>
		/// <param name="length">Длина файла.</param>
		/// <param name="progressDelegate">Делегат для уведомления о ходе выполнения операции.</param>
		public Task<byte[]> GetFileAsync(string userName, string fileName, int length, FileProgressDelegate progressDelegate = null)
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Асинхронно запрашивает файл из указанного источника.
		/// </summary>
		/// <returns>Задача, возвращающая блок байт.</returns>
		/// <param name="deviceId">Серийный номер устройства.</param>
		/// <param name="fileName">Имя файла.</param>
		/// <param name="source">Получаемые отдельно типы файлов устройства.</param>
		/// <param name="length">Длина файла.</param>
		/// <param name="progressDelegate">Делегат для уведомления о ходе выполнения операции.</param>
		public Task<byte[]> GetFileAsync(int deviceId, string fileName, FileSource source, int length, FileProgressDelegate progressDelegate = null)
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Запрашивает файл из указанного источника.
		/// </summary>
		/// <returns>Блок байт</returns>
		/// <param name="item">Запрашиваемый файл.</param>
		/// <param name="progressDelegate">Делегат для уведомления о ходе выполнения операции.</param>		
		public byte[] GetFile(ResponseFileItem item, FileProgressDelegate progressDelegate = null)
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Запрашивает файл из указанного источника.
		/// </summary>
		/// <returns>Блок байт</returns>
		/// <param name="userName">Имя пользователя или <see langword="null" />, если запрашивается для текущего.</param>
		/// <param name="fileName">Имя файла.</param>
		/// <param name="length">Длина файла.</param>
		/// <param name="progressDelegate">Делегат для уведомления о ходе выполнения операции.</param>		
		public byte[] GetFile(string userName, string fileName, int length = 0, FileProgressDelegate progressDelegate = null)
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Запрашивает файл из указанного источника.
		/// </summary>
		/// <returns>Блок байт.</returns>
		/// <param name="deviceId">Серийный номер устройства.</param>
		/// <param name="fileName">Имя файла.</param>
		/// <param name="source">Получаемые отдельно типы файлов устройства.</param>
		/// <param name="length">Длина файла.</param>
		/// <param name="progressDelegate">Делегат для уведомления о ходе выполнения операции.</param>		
		public byte[] GetFile(int deviceId, string fileName, FileSource source, int length = 0, FileProgressDelegate progressDelegate = null)
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Асинхронно удаляет файлы с сервера.
		/// </summary>
		/// <returns>Задача, возвращающая перечисление ответов сервера.</returns>
		/// <param name="files">Данные файлов.</param>
		public Task<IEnumerable<ResponseDeleteFile>> DeleteFileAsync(RequestDeleteFile[] files)
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Асинхронно удаляет файлы с сервера.
		/// </summary>
		/// <returns>Задача, возвращающая перечисление ответов сервера.</returns>
		/// <param name="userName">Имя пользователя или <see langword="null" />, если запрашивается для текущего.</param>
		/// <param name="files">Данные файлов.</param>
		public Task<IEnumerable<ResponseDeleteFile>> DeleteFileAsync(string userName, string[] files)
        {
			throw new System.NotImplementedException();
		}

		/// <summary>
		/// Асинхронно удаляет файлы с сервера.
		/// </summary>
		/// <returns>Задача, возвращающая перечисление ответов сервера.</returns>
		/// <param name="deviceId">Серийный номер устройства.</param>
		/// <param name="source">Типы файлов устройства.</param>
		/// <param name="files">Данные файлов.</param>
		public Task<IEnumerable<ResponseDeleteFile>> DeleteFileAsync(int deviceId, FileSource source, string[] files)
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Удаляет файлы с сервера.
		/// </summary>
		/// <returns>Перечисление ответов сервера.</returns>
		/// <param name="files">Данные файлов.</param>		
		public IEnumerable<ResponseDeleteFile> DeleteFile(RequestDeleteFile[] files)
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Удаляет файлы с сервера.
		/// </summary>
		/// <returns>Перечисление ответов сервера.</returns>
		/// <param name="userName">Имя пользователя или <see langword="null" />, если запрашивается для текущего.</param>
		/// <param name="files">Данные файлов.</param>		
		public IEnumerable<ResponseDeleteFile> DeleteFile(string userName, string[] files)
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Удаляет файлы с сервера.
		/// </summary>
		/// <returns>Перечисление ответов сервера.</returns>
		/// <param name="deviceId">Серийный номер устройства.</param>
		/// <param name="source">Типы файлов устройства.</param>
		/// <param name="files">Данные файлов.</param>		
		public IEnumerable<ResponseDeleteFile> DeleteFile(int deviceId, FileSource source, string[] files)
		{
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Асинхронно запрашивает список пользователей.
		/// </summary>
		/// <returns>Задача, возвращающая список пользователей.</returns>
		public Task<IEnumerable<string>> GetUsersAsync(CancellationToken ct)
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Запрашивает список пользователей.
		/// </summary>
		/// <returns>Список пользователей.</returns>		
		public IEnumerable<string> GetUsers()
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Асинхронно запрашивает список данных указанных пользователей.
		/// </summary>
		/// <returns>Задача, возвращающая список данных пользователей.</returns>
		/// <param name="users">Список логинов пользователей.</param>
		public Task<IEnumerable<ResponseUser>> GetUserAsync(params string[] users)
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Запрашивает список данных указанных пользователей.
		/// </summary>
		/// <returns>Список данных пользователей.</returns>
		/// <param name="users">Список логинов пользователей.</param>		
		public IEnumerable<ResponseUser> GetUser(params string[] users)
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Обновляет данные пользователей на сервере.
		/// </summary>
		/// <returns>Перечисление ответов сервера.</returns>
		/// <param name="users">Список обновляемых данных пользователей.</param>		
		public Dictionary<string, bool> UpdateUser(params ResponseUser[] users)
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Добавляет данные пользователей на сервер.
		/// </summary>
		/// <returns>Перечисление ответов сервера.</returns>
		/// <param name="users">Список добавляемых данных пользователей.</param>		
		public Dictionary<string, bool> AddUser(params ResponseUser[] users)
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Удаляет данные пользователей с сервера.
		/// </summary>
		/// <returns>Перечисление ответов сервера.</returns>
		/// <param name="users">Список удаляемых логинов пользователей.</param>		
		public Dictionary<string, bool> DeleteUser(params string[] users)
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Возвращает версию сервера.
		/// </summary>
		public Version GetServerVersion()
        {
			throw new System.NotImplementedException();
		}

		/// <summary>
		/// Асинхронно возвращает версию сервера.
		/// </summary>
		public Task<Version> GetServerVersionAsync()
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Создает запрос на получение фотографий с прибора в указанный временной промежуток.
		/// </summary>
		/// <returns>Информация о созданном запросе.</returns>
		/// <param name="deviceId">Серийный номер прибора.</param>
		/// <param name="UTCFrom">Время начала сбора фотографий.</param>
		/// <param name="UTCTo">Время окончания сбора фотографий.</param>
		/// <param name="cameraType">Тип камеры.</param>
		public PhotoRequestResult PhotoRequestCreate(int deviceId, DateTime UTCFrom, DateTime UTCTo, ServerProtocol.CameraType cameraType = ServerProtocol.CameraType.Local)
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Меняет режим работы запроса фотографий.
		/// </summary>
		/// <returns>Информация о созданном запросе.</returns>
		/// <param name="r">Информация о созданном запросе.</param>
		/// <param name="status">Новый статус запроса.</param>
		public PhotoRequestResult PhotoRequestChange(PhotoRequestResult r, PhotoRequestType status)
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Меняет режим работы запроса фотографий.
		/// </summary>
		/// <returns>Информация о созданном запросе.</returns>
		/// <param name="r">Информация о созданном запросе.</param>
		/// <param name="status">Новый статус запроса.</param>
		public Task<PhotoRequestResult> PhotoRequestChangeAsync(PhotoRequestResult r, PhotoRequestType status)
		{
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Создает запрос на получение немедленной фотографии с камеры.
		/// </summary>
		/// <returns>Информация о созданном запросе.</returns>
		/// <param name="deviceId">Серийный номер прибора.</param>
		/// <param name="cameraId">Номер камеры.</param>
		/// <param name="cameraType">Тип камеры.</param>
		public PhotoRequestResult PhotoMake(int deviceId, int cameraId, ServerProtocol.CameraType cameraType = ServerProtocol.CameraType.Local)
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Асинхронно создает запрос на получение немедленной фотографии с камеры.
		/// </summary>
		/// <returns>Информация о созданном запросе.</returns>
		/// <param name="deviceId">Серийный номер прибора.</param>
		/// <param name="cameraId">Номер камеры.</param>
		/// <param name="cameraType">Тип камеры.</param>
		public Task<PhotoRequestResult> PhotoMakeAsync(int deviceId, int cameraId, ServerProtocol.CameraType cameraType = ServerProtocol.CameraType.Local)
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Устанавливает маршруту устройства статус.
		/// </summary>
		/// <param name="deviceId">Серийный номер прибора.</param>
		/// <param name="Status">Новый статус маршрута прибора.</param>
		public void SetRouteStatus(int deviceId, int Status)
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Устанавливает маршруту устройства статус.
		/// </summary>
		/// <param name="deviceId">Серийный номер прибора.</param>
		/// <param name="Status">Новый статус маршрута прибора.</param>
		public void SetRouteStatusAsync(int deviceId, int Status)
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Возвращает список параметров данных пользователя.
		/// </summary>
		/// <returns>Список параметров.</returns>
		/// <param name="userName">Пользователь для которого запрашивается список параметров.</param>
		public Dictionary<string, UserAttributeValue> GetAttrList(string userName = "")
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Возвращает значения выбранных параметров пользователя.
		/// </summary>
		/// <returns>Список параметров и их значений.</returns>
		/// <param name="userName">Пользователь для запроса параметров.</param>
		/// <param name="attrNames">Параметры, которые необходимо получить.</param>
		public Dictionary<string, UserAttributeValue> GetAttrValues(string userName, params string[] attrNames)
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Задает заначения свойств пользователя а также может
		/// создать новые при их отсутствии.
		/// </summary>
		/// <returns>Список параметров для которых запрос не был выполнен.</returns>
		/// <param name="userName">Пользователь для запроса изменения параметров.</param>
		/// <param name="attrValues">Параметры и их новые значения</param>
		public string[] SetAttrValues(string userName, Dictionary<string, string> attrValues)
        {
			throw new System.NotImplementedException();
		}

		/// <summary>
		/// Удаляет указанные атрибуты пользователя.
		/// </summary>
		/// <returns>Список параметров для удаления которых произошла ошибка.</returns>
		/// <param name="userName">Пользователь для запроса изменения параметров.</param>
		/// <param name="attrNames">Имена удаляемых атрибутов.</param>
		public string[] DeleteAttrs(string userName, params string[] attrNames)
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Асинхронно возвращает список параметров данных пользователя.
		/// </summary>
		/// <returns>Список параметров.</returns>
		/// <param name="userName">Пользователь для которого запрашивается список параметров.</param>
		public Task<Dictionary<string, UserAttributeValue>> GetAttrListAsync(string userName)
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Асинхронно возвращает значения выбранных параметров пользователя.
		/// </summary>
		/// <returns>Список параметров и их значений.</returns>
		/// <param name="userName">Пользователь для запроса параметров.</param>
		/// <param name="attrNames">Параметры, которые необходимо получить.</param>
		public Task<Dictionary<string, UserAttributeValue>> GetAttrValuesAsync(string userName, params string[] attrNames)
        {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Асинхронно задает заначения свойств пользователя а также может
		/// создать новые при их отсутствии.
		/// </summary>
		/// <returns>Список параметров для которых запрос не был выполнен.</returns>
		/// <param name="userName">Пользователь для запроса изменения параметров.</param>
		/// <param name="attrValues">Параметры и их новые значения.</param>
		public Task<string[]> SetAttrValuesAsync(string userName, Dictionary<string, string> attrValues)
		{
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// Асинхронно удаляет указанные атрибуты пользователя.
		/// </summary>
		/// <remarks>
		/// Недоступно в публичном API.
		/// </remarks>
		/// <returns>Список параметров для удаления которых произошла ошибка.</returns>
		/// <param name="userName">Пользователь для запроса изменения параметров.</param>
		/// <param name="attrNames">Имена удаляемых атрибутов.</param>
		public Task<string[]> DeleteAttrsAsync(string userName, params string[] attrNames)
        {
			throw new System.NotImplementedException();
		}
	}
}
