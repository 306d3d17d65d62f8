using System;
using ServerProtocol;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Socks;

namespace DataLoader
{
	/// <summary>
	/// Интерфейс загрузчика данных с сервера.
	/// </summary>
	public interface IDataLoader
	{
		ServerVersion CurrentVersion { get; set; }
		IProxyClient ProxyClient { get; set; }
		string Host { get; }
		int Port { get; }
		string UserLogin { get; }
		string UserPassword { get; }
		bool AuthenticationSupported { get; }
		bool IncludeUnavailableFiles { get; set; }
		int ConnectionTimeout { get; set; }
		bool UseCompression { get; set; }
		/// <summary>
		/// Capabilities uses the UserRights flags; RRightType numbers the same right by its bit
		/// position, e.g. ServerAdmin 0x10 is bit 4 and RRightType.ServerAdmin is 4.
		/// </summary>
		UserRights Capabilities { get; }

		event OnDataArrived OnDataArrived;

		void CancelAsync ();
		RequestData CreateRequest (int serial, string pass, string lastFileName = "", int lastFileLength = 0, object Tag = null);
		ServerInfo GetServerInfo ();

		#region Данные
		Task<IEnumerable<ResponseDataHeader>> GetDataHeaderAsync (IEnumerable<RequestData> devices);
		IEnumerable<ResponseDataHeader> GetDataHeader (IEnumerable<RequestData> devices);
		Task<ResponseData> GetDataAsync (RequestData request, FileProgressDelegate progress = null);
		Task<ResponseData> GetDataAsync (int serial, string pass, string lastFileName = "", int lastFileLength = 0, FileProgressDelegate progress = null);
		Task<IEnumerable<ResponseData>> GetDataAsync (IEnumerable<RequestData> devices, FileTotalInfoDelegate initResponse = null, FileProgressDelegate progress = null, bool loadRoutes = false);
		IEnumerable<ResponseData> GetData (IEnumerable<RequestData> devices, FileTotalInfoDelegate initResponse = null, FileProgressDelegate progress = null, bool loadRoutes = false);
		#endregion

		#region Последнее положение
		Task<IEnumerable<ResponseLastPosition>> GetLastPositionAsync (IEnumerable<RequestLastPosition> devices);
		IEnumerable<ResponseLastPosition> GetLastPosition (IEnumerable<RequestLastPosition> devices);
		#endregion

		#region Устройства
		Task<GetDeviceListResult> GetDeviceListAsync (string userName = null);
		GetDeviceListResult GetDeviceList (string userName = null);
		#endregion

		#region Файлы
		/// <summary>
		/// Получение списка файлов, находящихся в служебных папках.
		/// </summary>
		GetFileListResult GetFileList (string userName = null);
		GetFileListResult GetFileList (int deviceId, FileSource source, DateTime? PhotoListFrom = null, DateTime? PhotoListTo = null);
		Dictionary<int, GetFileListResult> GetFileList (int[] devicePelrimex, FileSource source);
		/// <summary>
		/// A single string argument binds to GetFileList(string), because C# prefers the normal
		/// form over a params expansion, so one name yields one result rather than a dictionary.
		/// </summary>
		Dictionary<string, GetFileListResult> GetFileList (params string[] users);
		Task<GetFileListResult> GetFileListAsync (string userName = null);
		Task<GetFileListResult> GetFileListAsync (int deviceId, FileSource source, DateTime? PhotoListFrom = null, DateTime? PhotoListTo = null);
		Task<Dictionary<int, GetFileListResult>> GetFileListAsync (int[] devicePelrimex, FileSource source);
		/// <summary>
		/// A call with only pelrimex and source binds to the two-parameter overload, because C# prefers
		/// the candidate that needs no default arguments; the date window is reachable only through
		/// this one.
		/// </summary>
		Task<Dictionary<int, GetFileListResult>> GetFileListAsync (int[] deviceId, FileSource source, DateTime? PhotoListFrom = null, DateTime? PhotoListTo = null);
		/// <summary>
		/// As with the synchronous version, a single string binds to GetFileListAsync(string), not
		/// here.
		/// </summary>
		Task<Dictionary<string, GetFileListResult>> GetFileListAsync (params string[] users);
		/// <summary>
		/// The same binding rule applies: a call with pelrimex and source alone never reaches this
		/// method.
		/// </summary>
		Dictionary<int, GetFileListResult> GetFileList (int[] deviceId, FileSource source, DateTime? PhotoListFrom = null, DateTime? PhotoListTo = null);

		/// <summary>
		/// Загрузка файла.
		/// </summary>
		byte[] GetFile (ResponseFileItem item, FileProgressDelegate progressDelegate = null);
		byte[] GetFile (string userName, string fileName, int length = 0, FileProgressDelegate progressDelegate = null);
		byte[] GetFile (int deviceId, string fileName, FileSource source, int length = 0, FileProgressDelegate progressDelegate = null);
		IEnumerable<GetFileItem> GetFile (ResponseFileItem[] items, FileProgressDelegate progressDelegate = null);
		Task<byte[]> GetFileAsync (ResponseFileItem item, FileProgressDelegate progressDelegate = null);
		/// <summary>
		/// Unlike the synchronous GetFile for a user, length has no default here and must be
		/// passed.
		/// </summary>
		Task<byte[]> GetFileAsync (string userName, string fileName, int length, FileProgressDelegate progressDelegate = null);
		Task<IEnumerable<GetFileItem>> GetFileAsync (ResponseFileItem[] items, FileProgressDelegate progressDelegate = null);
		Task<byte[]> GetFileAsync (int deviceId, string fileName, FileSource source, int length, FileProgressDelegate progressDelegate = null);

		/// <summary>
		/// Отправка файла на сервер.
		/// </summary>
		IEnumerable<ResponsePutFile> PutFile (RequestPutFile[] files, FileGetPutDelegate progressDelegate = null);
		Task<IEnumerable<ResponsePutFile>> PutFileAsync (RequestPutFile[] files, FileGetPutDelegate progressDelegate = null);

		/// <summary>
		/// Удаление файлов с сервера.
		/// </summary>
		IEnumerable<ResponseDeleteFile> DeleteFile (RequestDeleteFile[] files);
		IEnumerable<ResponseDeleteFile> DeleteFile (string userName, string[] files);
		IEnumerable<ResponseDeleteFile> DeleteFile (int deviceId, FileSource source, string[] files);
		Task<IEnumerable<ResponseDeleteFile>> DeleteFileAsync (RequestDeleteFile[] files);
		Task<IEnumerable<ResponseDeleteFile>> DeleteFileAsync (string userName, string[] files);
		Task<IEnumerable<ResponseDeleteFile>> DeleteFileAsync (int deviceId, FileSource source, string[] files);
		#endregion

		#region Работа с пользователями
		/// <summary>
		/// Получение списка всех пользователей, которых видит данный пользователь.
		/// </summary>
		IEnumerable<string> GetUsers ();
		/// <summary>
		/// This is the only method here that takes a CancellationToken; the other Task methods
		/// accept none.
		/// </summary>
		Task<IEnumerable<string>> GetUsersAsync (CancellationToken ct);
		/// <summary>
		/// Получение информации о пользователе.
		/// </summary>
		IEnumerable<ResponseUser> GetUser (params string[] users);
		/// <summary>
		/// params allows a call with no names, which passes an empty array.
		/// </summary>
		Task<IEnumerable<ResponseUser>> GetUserAsync (params string[] users);
		/// <summary>
		/// Обновление информации о пользователе.
		/// </summary>
		Dictionary<string, bool> UpdateUser (params ResponseUser[] users);
		/// <summary>
		/// Создание пользователя.
		/// </summary>
		Dictionary<string, bool> AddUser (params ResponseUser[] users);
		/// <summary>
		/// Удаление пользователя.
		/// </summary>
		Dictionary<string, bool> DeleteUser (params string[] users);
		#endregion

		#region Версионность
		/// <summary>
		/// Получение версии сервера.
		/// </summary>
		Version GetServerVersion ();
		Task<Version> GetServerVersionAsync ();
		#endregion

		#region Фото
		PhotoRequestResult PhotoRequestCreate (int deviceId, DateTime UTCFrom, DateTime UTCTo, CameraType cameraType = CameraType.Local);
		PhotoRequestResult PhotoRequestChange (PhotoRequestResult r, PhotoRequestType status);
		Task<PhotoRequestResult> PhotoRequestChangeAsync (PhotoRequestResult r, PhotoRequestType status);
		PhotoRequestResult PhotoMake (int deviceId, int cameraId, CameraType cameraType = CameraType.Local);
		Task<PhotoRequestResult> PhotoMakeAsync (int deviceId, int cameraId, CameraType cameraType = CameraType.Local);
		#endregion

		#region Маршруты
		void SetRouteStatus (int deviceId, int Status);
		void SetRouteStatusAsync (int deviceId, int Status);
		#endregion

		#region Атрибуты
		Dictionary<string, UserAttributeValue> GetAttrList (string userName = "");
		Dictionary<string, UserAttributeValue> GetAttrValues (string userName, params string[] attrNames);
		string[] SetAttrValues (string userName, Dictionary<string, string> attrValues);
		string[] DeleteAttrs (string userName, params string[] attrNames);
		Task<Dictionary<string, UserAttributeValue>> GetAttrListAsync (string userName);
		Task<Dictionary<string, UserAttributeValue>> GetAttrValuesAsync (string userName, params string[] attrNames);
		Task<string[]> SetAttrValuesAsync (string userName, Dictionary<string, string> attrValues);
		Task<string[]> DeleteAttrsAsync (string userName, params string[] attrNames);
		#endregion
	}

	/// <summary>
	/// Интерфейс записи загруженных данных.
	/// </summary>
	public interface IDataWriter
	{
		RequestData Write (ResponseData data, string subdir, RequestedFileType requestedFileType);
		bool Rename (ResponseData data, string subdir, RequestedFileType requestedFileType, string newExtension);
		OnWriteCompleted WriteCompleted { get; set; }
	}

	/// <summary>
	/// Тип делегата функции-обработчика загруженной порции данных.
	/// </summary>
	/// <param name="data">Данные-результат запроса.</param>
	/// <returns>Результат обработки данных вызывающим кодом.</returns>
	public delegate bool OnDataArrived(ResponseData data);

	/// <summary>
	/// Тип делегата функции-обработчика загруженной информации о последнем положении объекта.
	/// </summary>
	/// <param name="data">Данные-результат запроса.</param>
	/// <returns>Результат обработки данных вызывающим кодом.</returns>
	public delegate bool OnLastPosition(ResponseLastPosition data);

	/// <summary>
	/// Тип делегата, вызываемого по завершении записи данных.
	/// </summary>
	public delegate void OnWriteCompleted(int serial, string deviceDirectory, string fileName, byte[] buff);

	/// <summary>
	/// Состояние запроса фото.
	/// </summary>
	public enum PhotoRequestStatus
	{
		/// <summary>
		/// Values are explicit, so inserting or reordering members keeps existing numbers; a new
		/// state needs an unused number above 6.
		/// </summary>
		RequestNotFound = 0,
		LoadingList = 1,
		ApproveWaiting = 2,
		LoadingFiles = 3,
		Completed = 4,
		DeviceWaiting = 5,
		ConnectionBroken = 6,
		// the names 036's photo loader reads: removed, loading the list, the list ready, loading the photos, done,
		// setting the device up, no connection with the device
		Cancelled = RequestNotFound, AwaitingStartList = LoadingList, AwaitingFiles = ApproveWaiting, AwaitingStartRetr = LoadingFiles,
		AwaitingDecision = Completed, AwaitingCommand = DeviceWaiting, AwaitingContinue = ConnectionBroken,
	}

	/// <summary>
	/// Тип операции с запросом фото.
	/// </summary>
	public enum PhotoRequestType
	{
		/// <summary>
		/// New operations take numbers above MakePhoto (5), so existing values stay unchanged.
		/// </summary>
		Create = 0,
		Approve = 1,
		Change = 2,
		Terminate = 3,
		GetStatus = 4,
		MakePhoto = 5,
		// the names 036's photo loader sends: the status asked (after creating, while it runs), the photos of the range
		// approved, the request ended
		BasicCompensation = GetStatus, Continue = GetStatus, All = Approve, DoNotGetPhotos = Terminate, Preserve = Terminate,
	}

	/// <summary>
	/// Тип запрашиваемого файла данных.
	/// </summary>
	public enum RequestedFileType
	{
		/// <summary>
		/// xBIN is 0, the default of an unset RequestedFileType.
		/// </summary>
		xBIN = 0,
		ROUTE = 1,
	}

	/// <summary>
	/// Коды ошибок сервера.
	/// </summary>
	public enum ServerErrorCode
	{
		/// <summary>
		/// Codes 0–13 run without gaps; NoConnect stands apart at 100, leaving 14–99 unused.
		/// </summary>
		NoError = 0,
		InternalServerError = 1,
		RequestCorrupted = 2,
		AuthError = 3,
		AccessDenied = 4,
		RequestInOldFormat = 5,
		RequestTooSlow = 6,
		UnknownRequestType = 7,
		MalformedPacket = 8,
		UnknownError = 9,
		LengthError = 10,
		RequestCountError = 11,
		SerialNumberError = 12,
		UnpackError = 13,
		NoConnect = 100,
		// the online device provider's name for no error
		Success = NoError,
		// the server could not be reached: the online provider falls back to the devices it stored for offline use
		ServerBehind = NoConnect,
	}

	/// <summary>
	/// Флаги ответа сервера.
	/// </summary>
	[Flags]
	public enum ServerFlags
	{
		/// <summary>
		/// Flags combine by OR, e.g. IsSBIN | MoreFilesExists is 0x3. Test single bits with a mask,
		/// not equality, since several may be set at once.
		/// </summary>
		NoError = 0,
		IsSBIN = 0x00000001,
		MoreFilesExists = 0x00000002,
		IncompletedRequest = 0x00000004,
		DeviceNotInService = 0x00000008,
		DeviceDisabledByBilling = 0x00000010,
		NotAllowed = 0x00000020,
		PositionUnknown = 0x00000040,
		ReservedAndNotUsed = 0x00000080,
		UserNotFound = 0x00000100,
		UnableProcessRequest = 0x00000200,
		ErrorWritingATG = 0x00000400,
		ErrorCreateFile = 0x00000800,
		/// <summary>
		/// The V5 flags use bits 17–19; bits 12–16 have no member, so a set bit there matches no
		/// name.
		/// </summary>
		V5_NoFiles = 0x00020000,
		V5_NoData = 0x00040000,
		V5_CantRead = 0x00080000,
	}

	/// <summary>
	/// Версия протокола сервера.
	/// </summary>
	public enum ServerVersion
	{
		/// <summary>
		/// Values are not contiguous (0–5, 20, 30, 1000), so the enum cannot serve as a range or
		/// array index.
		/// </summary>
		V3 = 0,
		V4 = 1,
		HTTP_Anonymous = 2,
		HTTP_Basic = 3,
		HTTP_NTLM = 4,
		V5 = 5,
		HTTPS_Anonymous = 20,
		HTTPS_Basic = 30,
		SC = 1000,
		// the first protocol version, as the informer and the online device provider name it
		v1 = V3,
		// the old (device passwords) and new (user sign-in) servers, as the online device provider names them
		Old = V3,
		New = V4,
		// the device access check's name for the first version (036's online provider)
		Version_1 = V3,
		// the newest protocol, which 047's user manager signs in with (user, password)
		Current = V5,
	}

	#region Опции доступа

	/// <summary>
	/// Перечисление прав одного пользователя.
	/// </summary>
	public enum RRightType
	{
		/// <summary>
		/// Доступ на создание и редактирование пользователей, но только тех, к которым есть доступ.
		/// </summary>
		UsersEdit = 0,
		/// <summary>
		/// Отправка файлов на сервер.
		/// </summary>
		UploadFile = 1,
		/// <summary>
		/// Пользователь может только получать информацию о последнем положении.
		/// </summary>
		OnlyLastPosition = 2,
		/// <summary>
		/// У пользователя могут быть созданы родительские устройства.
		/// </summary>
		ParentDevices = 3,
		/// <summary>
		/// Доступ к списку пользователей любого уровня.
		/// </summary>
		ServerAdmin = 4,
		/// <summary>
		/// Пользователь выключен администратором.
		/// </summary>
		Disabled = 5,
		/// <summary>
		/// Доступ на добавление и редактирование атрибутов.
		/// </summary>
		AttributesEdit = 6,

		// Доступ на чтение папок со своими файлами.
		FldUserRead = 16,
		/// <summary>
		/// Read rights run 16–22 and write rights 24–30, each write right being its read right plus
		/// 8. Each value is the bit number of the matching UserRights flag, e.g. FldCamPhotoRead 17
		/// and AllowDLCamPhoto 0x00020000 = 1 &lt;&lt; 17.
		/// </summary>
		FldCamPhotoRead = 17,
		FldDevFilesRead = 18,
		FldConfRead = 19,
		FldMessagesRead = 20,
		FldFromDevFilesRead = 21,
		FldForeignerUserRead = 22,
		
		// Доступ на запись в папки со своими файлами.
		FldUserWrite = 24,
		FldCamPhotoWrite = 25,
		FldDevFilesWrite = 26,
		FldConfWrite = 27,
		FldMessagesWrite = 28,
		FldFromDevFilesWrite = 29,
		FldForeignerUserWrite = 30,

		/// <summary>
		/// 37 is unassigned. These values lie above bit 31, so they cannot have a counterpart in
		/// the int-backed UserRights.
		/// </summary>
		CreateScheme = 35,
		ReadScheme   = 36,
		DeleteScheme = 38,
	}

	/// <summary>
	/// Перечисление прав пользователей.
	/// Остается для обратной совместимости.
	/// </summary>
	[Flags]
	public enum UserRights
	{
		/// <summary>A plain user: none of the rights below (040's .ddd loader reports it).</summary>
		User = 0,

		/// <summary>
		/// Право на создание пользователей.
		/// </summary>
		AllowCreateUser = 0x01,

		// Доступ на чтение служебных папок всех пользователей.
		AllowDownloadFiles = 0x00000002,

		/// <summary>
		/// Разрешение на обработку запросов только по запросу о последнем местоположении.
		/// </summary>
		AllowOnlyLastPosition = 0x00000004,

		// Доступ к списку всех пользователей, а также к параметрам.
		AllowAllDevices = 0x00000008,

		// Доступ к списку пользователей любого уровня.
		ServerAdmin = 0x00000010,

		/// <summary>
		/// Пользователь выключен администратором.
		/// </summary>
		Disabled = 0x00000020,

		/// <summary>
		/// Доступ на добавление и редактирование атрибутов.
		/// </summary>
		AllowAttrChange = 0x00000040,

		/// <summary>
		/// Bit 7 has no meaning assigned; bit 23 has no member either (bits 10–15: the rights boxes below).
		/// </summary>
		Bit7Reserved = 0x00000080,

		/// <summary>
		/// Поддержка сжатия пакетов.
		/// </summary>
		SupportCompression = 0x00000100,

		/// <summary>
		/// Поддержка постоянного соединения.
		/// </summary>
		SupportKeepAlive = 0x00000200,

		/// <summary>
		/// Download rights occupy bits 16–22, matching RRightType 16–22 one to one.
		/// </summary>
		AllowDLFilesOwn = 0x00010000,         //-> RRightType.FldUserRead
		AllowDLCamPhoto = 0x00020000,         //-> RRightType.FldCamPhotoRead
		AllowDLDevFiles = 0x00040000,         //-> RRightType.FldDevFilesRead
		AllowDLConf = 0x00080000,             //-> RRightType.FldConfRead
		AllowDLMessages = 0x00100000,         //-> RRightType.FldMessagesRead
		AllowDLFromDevFiles = 0x00200000,     //-> RRightType.FldFromDevFilesRead
		AllowDLForeignUserFiles = 0x00400000, //-> RRightType.FldForeignerUserRead

		/// <summary>
		/// Each upload flag is its download flag shifted left by 8, e.g. 0x00010000 &lt;&lt; 8 =
		/// 0x01000000. Bit 31 stays free, because 0x80000000 does not fit this int-backed enum
		/// without an unchecked cast.
		/// </summary>
		AllowULFilesOwn = 0x01000000,         //-> RRightType.FldUserWrite
		AllowULCamPhoto = 0x02000000,         //-> RRightType.FldCamPhotoWrite
		AllowULDevFiles = 0x04000000,         //-> RRightType.FldDevFilesWrite
		AllowULConf = 0x08000000,             //-> RRightType.FldConfWrite
		AllowULMessages = 0x10000000,         //-> RRightType.FldMessagesWrite
		AllowULFromDevFiles = 0x20000000,     //-> RRightType.FldFromDevFilesWrite
		AllowULForeignUserFiles = 0x40000000, //-> RRightType.FldForeignerUserWrite
		// the online provider shows the security (users and roles) sheet to a user who may list users of any level
		Security = ServerAdmin,

		/// <summary>
		/// The six rights boxes of 047's users control, in bits 10–15: it writes them under the first name of each pair
		/// and reads them under the second.
		/// </summary>
		Admin = 0x00000400, ADMINFLOWREGISTERS = Admin,
		Edit = 0x00000800, FLOW = Edit,
		Export = 0x00001000, APP = Export,
		ReadOnly = 0x00002000, PUSH = ReadOnly,
		Delete = 0x00004000, ENABLE = Delete,
		Active = 0x00008000, ADMIN = Active
	}

	#endregion

	#region 2017.06.02 ++Scheme

	/// <summary>
	/// This enum is byte-backed, so every operation code must stay within 0–255.
	/// </summary>
	internal enum UserOperationType : byte
	{
		GetList = 0,
		GetSettings = 1,
		Add = 2,
		Change = 3,
		Delete = 4
	}

	/// <summary>
	/// User is 0, so HasFlag(RObjectType.User) is true for any value; test for User by equality.
	/// Org | Group is 0x21.
	/// </summary>
	[Flags]
	public enum RObjectType
	{
		User  = 0,
		Org   = 1,
		Group = 0x20
	}

	#endregion

	/// <summary>
	/// Тип делегата, предназначенного для обработки сообщений от DataLoaderManager.
	/// Сообщения от DataLoaderManager приходят в том случае, когда отсутствует внешний обработчик данных.
	/// </summary>
	/// <param name="fileName">Имя файла, содержащего принятые данные.</param>
	/// <param name="data">Массив загруженных данных.</param>
	/// <param name="isValid">Признак того, что полученный массив по структуре соответствует ожидаемому.</param>
	public delegate void WriteDataDelegate (string fileName, Byte[] data, bool isValid);
}
