/*
 * Chat links the application to chat servers through IDataLoader instances keyed by host. It polls
 * them with a one-shot Threading.Timer that re-arms itself after each tick, and it turns server
 * files into UI events and local history records. On the outgoing path, SendMessage or SendFile
 * builds a payload, uploads it with PutFile, raises an event when the target is the device open in
 * the viewer, and stores the item through HistoryLoader. On the incoming path, TimerTick collects
 * new files per serial into two dictionaries, and ShowIncomingMessages consumes only the current
 * device's entries and advances LastCheck. SetShell, AddLoaders and SetDeviceGuids must run before
 * Start, and GetSelectedDevice sets the current device.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Media;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using DataLoader;
using TaskInfo;
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using AutoGRAPHChat.UI.Properties;

namespace AutoGRAPHChat.UI
{
	public partial class Chat : IDisposable
	{
		/// <summary>
		/// When set and InvokeRequired is true, every event is raised through Invoke on this
		/// object, so handlers run on its thread. When null, events raised from TimerTick run on
		/// the timer's thread-pool thread.
		/// </summary>
		public ISynchronizeInvoke SynchronizingObject;

		#region События и делегаты

		public event EventHandler<ErrorEventArgs> Error;

		public event EventHandler<MessageEventArgs> MessageAdding;

		public event EventHandler<FileEventArgs> FileAdding;

		public event EventHandler<ReadedMessageEventArgs> MessageReaded;

		#endregion

		#region Поля

		#region Поля из DataSpace

		#region Переменные из COnst
		/// <summary>
		/// DeSerializeFromString prepends this to each received line, so each line is parsed as a
		/// standalone XML document.
		/// </summary>
		private const string xmlHeader = "<?xml version=\"1.0\" encoding=\"utf-16\"?>";

		private const int TimerTickPeriod = 1000;
		#endregion

		#region Объекты ModuleProvider'ов
		/// <summary>
		/// Set by SetShell. SetDeviceGuids, TimerTick, the history methods and device lookups all
		/// dereference it without a null check.
		/// </summary>
		private GarraTix.UI.IZennoDor shellProvider;
		#endregion
		
		#region Текущее устройство
		/// <summary>
		/// Assigned only by GetSelectedDevice. It is the target of the parameterless sends, it
		/// selects whose incoming files are processed, and received messages are filed in history
		/// under it.
		/// </summary>
		private DeviceInfo currentDevice;
		#endregion

		#region Таймер
		/// <summary>
		/// Created disarmed and fired once per Change call, so a tick never overlaps the next. A
		/// null value means stopped, which is what IsWorking reports.
		/// </summary>
		private Timer timer;

		/// <summary>
		/// Cleared by Start and set by Stop and Dispose. TimerTick checks it after each server
		/// request and before re-arming.
		/// </summary>
		private bool Unloaded;
		#endregion

		#region Словарь последнего времени проверки чатов
		/// <summary>
		/// Holds, per serial, the newest Modified time already processed. GetFileList ignores files
		/// of a device with no entry here. ShowIncomingMessages first records DateTime.MinValue for
		/// the current device, so its files are picked up from the following tick.
		/// </summary>
		public Dictionary<int, DateTime> LastCheck = new Dictionary<int, DateTime>();
		#endregion

		#region Устройство отправило последнее сообщение
		/// <summary>
		/// Holds, per serial, the guid of the last device message applied. SaveTextData skips every
		/// line up to and including the one holding this guid when a file repeats old content.
		/// </summary>
		public Dictionary<int, Guid> LastMsgGuidDict = new Dictionary<int, Guid>();
		#endregion
		
		
		/// <summary>
		/// Holds a default instance until SetSettings replaces it. CheckInterval is read in
		/// seconds, CheckPeriod in days, and EnableSound, HistoryFolder and FilesFolder are read on
		/// use.
		/// </summary>
		private ModIndSettings settings = new ModIndSettings();

		/// <summary>
		/// Словарь серверов. Ключ - имя сервера, значение - загрузчик данных.
		/// </summary>
		private readonly ConcurrentDictionary<string, IDataLoader> Loaders = new ConcurrentDictionary<string, IDataLoader>();

		/// <summary>
		/// Matches "ms", a GUID-formatted block and ".ms.chat" anywhere in the name, because the
		/// pattern is unanchored.
		/// </summary>
		private static readonly Regex findFiles = new Regex("ms[A-Fa-f0-9]{8}-[A-Fa-f0-9]{4}-[A-Fa-f0-9]{4}-[A-Fa-f0-9]{4}-[A-Fa-f0-9]{12}[.]ms[.]chat");
		
		/// <summary>
		/// Uses the same pattern as findFiles, anchored at both ends, so it matches only when the
		/// whole input is such a name.
		/// </summary>
		private static readonly Regex findNotNumber = new Regex("^ms[A-Fa-f0-9]{8}-[A-Fa-f0-9]{4}-[A-Fa-f0-9]{4}-[A-Fa-f0-9]{4}-[A-Fa-f0-9]{12}[.]ms[.]chat$", RegexOptions.None);

		/// <summary>
		/// Nothing plays until LoadAsyncSound has been called and loading has completed.
		/// </summary>
		private readonly SoundPlayer simpleSoundPlayer = new SoundPlayer { Stream = Resources.my };

		/// <summary>
		/// Словарь устройств. Ключ - серийный номер, значение - Guid устройства.
		/// </summary>
		private readonly ConcurrentDictionary<int, Guid> Devices = new ConcurrentDictionary<int, Guid>();

		/// <summary>
		/// Holds, per serial, the Current (ForneIn) files found in this tick that wait for
		/// ShowIncomingMessages. Each tick that has devices clears it first.
		/// </summary>
		private readonly Dictionary<int, List<ResponseFileItem>> FileListProcessingForneFiles = new Dictionary<int, List<ResponseFileItem>>();

		/// <summary>
		/// Holds, per serial, the Historic (MisIn) files found in this tick that wait for
		/// ShowIncomingMessages. Each tick that has devices clears it first.
		/// </summary>
		private readonly Dictionary<int, List<ResponseFileItem>> FileListProcessingFilesList = new Dictionary<int, List<ResponseFileItem>>();
		#endregion

		#endregion

		#region Constructors

		public Chat()
		{
		}
		#endregion
		
		#region Методы

		/// <summary>
		/// Loading runs asynchronously, and PlayMessageSound stays silent until IsLoadCompleted
		/// turns true.
		/// </summary>
		public void LoadAsyncSound()
		{
			if (this.simpleSoundPlayer == null) return;

			this.simpleSoundPlayer.LoadAsync();
		}

		/// <summary>
		/// Plays only when sound is enabled and the resource has finished loading, and never waits
		/// for the load.
		/// </summary>
		private void PlayMessageSound()
		{
			if (this.settings.EnableSound)
				if (this.simpleSoundPlayer != null && (this.simpleSoundPlayer.IsLoadCompleted))
					this.simpleSoundPlayer.Play();
		}

		/// <summary>
		/// Copies the delegate to a local to test for subscribers, then raises it through
		/// SynchronizingObject.Invoke, which blocks until the handler returns, or directly. The
		/// three Raise methods below follow the same pattern.
		/// </summary>
		private void RaiseError(ErrorType errorMessage, string subject = null)
		{
			var unused = this.Error;
			if (unused == null) return;

			if (this.SynchronizingObject != null && this.SynchronizingObject.InvokeRequired)
				this.SynchronizingObject.Invoke(this.Error, new object[] { this, new ErrorEventArgs(errorMessage, subject) });
			else
				this.Error(this, new ErrorEventArgs(errorMessage, subject));
		}

		/// <summary>
		/// isServerMessage is true for messages sent from this side, both live and replayed from
		/// history.
		/// </summary>
		private void RaiseMessageAdding(Guid id, DateTime date, string login, string text, bool isServerMessage = false)
		{
			var unused = this.MessageAdding;
			if (unused == null) return;

			if (this.SynchronizingObject != null && this.SynchronizingObject.InvokeRequired)
				this.SynchronizingObject.Invoke(this.MessageAdding, new object[] { this, new MessageEventArgs(id, date, login, text, isServerMessage) });
			else
				this.MessageAdding(this, new MessageEventArgs(id, date, login, text, isServerMessage));
		}

		private void RaiseFileAdding(DateTime date, string login, string fileName, bool isServerMessage = false)
		{
			var unused = this.FileAdding;
			if (unused == null) return;

			if (this.SynchronizingObject != null && this.SynchronizingObject.InvokeRequired)
				this.SynchronizingObject.Invoke(this.FileAdding, new object[] { this, new FileEventArgs(date, login, fileName, isServerMessage) });
			else
				this.FileAdding(this, new FileEventArgs(date, login, fileName, isServerMessage));
		}

		private void RaiseMessageReaded(Guid guid, DateTime date)
		{
			var unused = this.MessageReaded;
			if (unused == null) return;

			if (this.SynchronizingObject != null && this.SynchronizingObject.InvokeRequired)
				this.SynchronizingObject.Invoke(this.MessageReaded, new object[] { this, new ReadedMessageEventArgs(guid, date) });
			else
				this.MessageReaded(this, new ReadedMessageEventArgs(guid, date));
		}

		/// <summary>
		/// Sets the shell.
		/// </summary>
		/// <param name="shell">The shell.</param>
		public void SetShell(GarraTix.UI.IZennoDor shell)
		{
			shellProvider = shell;
		}

		/// <summary>
		/// The new CheckInterval takes effect when the timer is next re-armed.
		/// </summary>
		public void SetSettings(ModIndSettings settings)
		{
			this.settings = settings;
		}

		public bool IsLoadersExists()
		{
			return this.Loaders.Any();
		}

		/// <summary>
		/// Asks the shell for every module implementing IServerInfo and adds a loader for each
		/// server entry. Because AddNewLoader ignores hosts already present, a repeated call adds
		/// only new hosts.
		/// </summary>
		public void AddLoaders(GarraTix.UI.IZennoDor shellProvider)
		{
			var chatModuleGuids = shellProvider.GetModulesGuidArray(module => module is IServerInfo);
			for (var i = 0; i < chatModuleGuids.Length; i++)
			{
				var chatGuid = chatModuleGuids[i];
				var moduleInfo = shellProvider.GetModuleInfo(chatGuid);
				if (!(moduleInfo?.module is IServerInfo serverInfo)) continue;
				var listSettings = serverInfo.GetServers();
				foreach (var hostSettings in listSettings)
				{
					// Entries without a password are skipped and get no loader.
					if (hostSettings?.Password == null) continue;

					this.AddNewLoader(hostSettings, shellProvider);
				}
			}
		}

		public void AddNewLoader(HostSetting hostSettings, GarraTix.UI.IZennoDor shell)
		{
			// Allows one loader per host. An existing host is kept even when its port or login
			// differ.
			if (this.Loaders.Select(x => x.Value.Host).Contains(hostSettings.Host)) return;

			// Only DataLoader4 servers are supported. Other versions are ignored without raising
			// an error.
			if (hostSettings.Version != GarraTix.ServerVersion.DataLoader4) return;

			var dataLoader4 = shell.ProxyProvider.AttachProxy(DataLoaderFactory.Create(global::DataLoader.ServerVersion.V4,
									  hostSettings.Host,
									  hostSettings.Port,
									  hostSettings.Login,
									  hostSettings.Password,
									  false), ProxyTarget.ChatModule);
			// A null returned by AttachProxy leaves Loaders unchanged.
			if (dataLoader4 != null) this.Loaders[hostSettings.Host] = dataLoader4;
		}

		/// <summary>
		/// Drops only the loader. If it was the last one, the next TimerTick stops the timer.
		/// </summary>
		public void RemoveLoaders(HostSetting hostSettings)
		{
			if (this.Loaders.ContainsKey(hostSettings.Host))
			{
				this.Loaders.TryRemove(hostSettings.Host, out var _);
			}
		}

		/// <summary>
		/// Maps the serials of both dictionaries to guids and removes duplicates. GetGuidByNumber
		/// throws KeyNotFoundException for any serial missing from Devices.
		/// </summary>
		internal Guid[] GetGuids()
		{
			return this.Devices.Keys.Select(this.GetGuidByNumber).Concat(this.FileListProcessingFilesList.Keys.Select(this.GetGuidByNumber)).Distinct().ToArray();
		}

		private Guid GetGuidByNumber(int serial)
		{
			return this.Devices[serial];
		}

		/// <summary>
		/// Returns true only when the current device names a server that has a loader. This is the
		/// same condition the send methods check before uploading.
		/// </summary>
		internal bool IsCurrectDeviceOk()
		{
			var c_d = this.currentDevice;
			if (c_d?.Server == null)
				return false;

			return this.Loaders.Count != 0 && this.Loaders.ContainsKey(this.currentDevice.Server);
		}

		/// <summary>
		/// Sends only the first path. An empty array yields null, and SendFile then returns false
		/// without raising an error.
		/// </summary>
		internal void SendMessageToCurrDevice(string[] argsMessageFile)
		{
			this.SendFile(this.currentDevice, argsMessageFile.FirstOrDefault());
		}

		internal void SendMessageToCurrDevice(Guid item, string[] argsMessageFile)
		{
			this.SendFile(item, argsMessageFile.FirstOrDefault());
		}

		/// <summary>
		/// Sends only the first dictionary entry. The other entries are ignored.
		/// </summary>
		internal void SendMessageToCurrDevice(Dictionary<string, byte[]> files)
		{
			this.SendFile(this.currentDevice, files.FirstOrDefault().Key, files.FirstOrDefault().Value);
		}

		internal void SendMessageToCurrDevice(Guid item, Dictionary<string, byte[]> files)
		{
			this.SendFile(item, files.FirstOrDefault().Key, files.FirstOrDefault().Value);
		}
		/// <summary>
		/// Starts Timer and messaging with server
		/// </summary>
		public void Start()
		{
			this.Unloaded = false;
			// The timer is created with no due time and then fired at once on a thread-pool
			// thread. Each tick schedules the next one itself.
			this.timer = new Timer(this.TimerTick, null, Timeout.Infinite, Timeout.Infinite);
			this.timer.Change(0, Timeout.Infinite);
		}

		/// <summary>
		/// Stops Timer and messaging with server
		/// </summary>
		public void Stop()
		{
			if (this.timer == null) return;

			// Set before disposing so an in-flight tick sees it and neither re-arms the disposed
			// timer nor continues processing.
			this.Unloaded = true;
			this.timer.Dispose();
			this.timer = null;
		}

		/// <summary>
		/// IsBaseFile and IsNumericCommand together let GetFileList skip ".ms.chat" names that are
		/// not ms&lt;guid&gt;.ms.chat.
		/// </summary>
		private static bool IsBaseFile(string fileName)
		{
			return fileName.EndsWith(".ms.chat");
		}

		/// <summary>
		/// Проверяет, соответствует ли имя файла шаблону
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns></returns>
		private static bool IsNumericCommand(string fileName)
		{
			return findFiles.IsMatch(fileName);
		}

		/// <summary>
		/// Проверяет, входит ли серийный номер клиента в диапазон 5900001 - 5999999
		/// </summary>
		/// <param name="deviceId">ИД клиента</param>
		/// <returns></returns>
		private static bool IsDeviceNumber(int deviceId)
		{
			return deviceId is > 5900000 and <= 5999999;
		}

		/// <summary>
		/// Converts seconds to milliseconds; for example, 30 gives 30000. A value of 0 re-arms the
		/// timer with no delay.
		/// </summary>
		private int GetPeriodCalculate()
		{
			return this.settings.CheckInterval * 1000;
		}

		/// <summary>
		/// Rebuilds the serial-to-guid map from the shell's device tree. Elements with no serial or
		/// serial 0 are skipped, and for a duplicated serial the last guid wins.
		/// </summary>
		public void SetDeviceGuids()
		{
			this.Devices.Clear();

			var elements = this.shellProvider.GetElementNodes(ElementType.Devices, default, true);
			foreach (var element in elements.Where(x => x.Type == GroupNodeType.Element))
			{
				var serialNumber = this.shellProvider.GetSerialNumber(element.GUID);
				if (!serialNumber.HasValue) continue;
				if (serialNumber.Value == 0) continue;

				this.Devices[serialNumber.Value] = element.GUID;
			}
		}

		public bool SendMessage(string message)
		{
			return this.SendMessage(this.currentDevice, message);
		}

		/// <summary>
		/// Always returns true. Failures for individual devices surface only through the Error
		/// event.
		/// </summary>
		public bool SendMessage(Guid[] devices, string message)
		{
			foreach (var device in devices)
			{
				this.SendMessage(this.GetSendMessageDeviceInfo(device), message);
			}

			return true;
		}

		/// <summary>
		/// Sends a <see cref="SentMessage"/> to the server and deals with local updates.
		/// </summary>
		/// <param name="deviceInfo">The device to send <c>message</c> to.</param>
		/// <param name="message">The message text.</param>
		/// <returns></returns>
		public bool SendMessage(DeviceInfo deviceInfo, string message)
		{
			if (deviceInfo == null || deviceInfo.Server == null)
			{
				this.RaiseError(ErrorType.NoServerSettings);
				return false;
			}

			if (!this.Loaders.TryGetValue(deviceInfo.Server, out var loader))
			{
				this.RaiseError(ErrorType.NoLoginPas, deviceInfo.Server);
				return false;
			}

			// The same UTC time goes into the uploaded file name, the event and the history
			// record.
			var msgDateTime = DateTime.UtcNow;
			var notNumberString = new StringBuilder();
			// Empty lines are dropped; a message made only of newlines leaves an empty array.
			var messageText = message.Split(new[] {Environment.NewLine}, StringSplitOptions.RemoveEmptyEntries);

			// This guid identifies the message in the XML payload, the MessageAdding event and
			// history. SetReadedMessage later finds the message by it.
			var fileGuid = Guid.NewGuid();
			// Serials from 5900001 to 5999999 get a UTF-16 XML payload. Any other serial, 0
			// included, gets a single plain-text line.
			var notNumberData = IsDeviceNumber(deviceInfo.Serial) ? this.GetTaskForDevice(fileGuid, messageText, loader.UserLogin, msgDateTime) : GetTaskForNotNumberDevice(messageText);
			// Null comes only from the XML path, when serialization failed or produced whitespace.
			if (notNumberData == null) return false;

			// Загружаем файл на сервер.
			var requestPut = new RequestPutFile(deviceInfo.Serial,
															  notNumberString.Append("ms.").
															  Append($"{msgDateTime:yyyyMMdd-HHmmss-fffffff}").
															  Append(".chat").ToString(),
															  notNumberData,
															  FileSource.Forne);
			// The file is uploaded to the Forne source as "ms." plus the UTC time formatted
			// yyyyMMdd-HHmmss-fffffff plus ".chat". A fresh StringBuilder per call keeps names
			// from accumulating.
			if (!this.UploadDataToServer(requestPut, loader)) return false;

			// The UI event fires only for the device open in the viewer, but history is written
			// for every recipient.
			if (this.currentDevice != null && deviceInfo.Id == this.currentDevice.Id)
				this.RaiseMessageAdding(fileGuid, msgDateTime, loader.UserLogin, message, true);

			this.UpdateDeviceChat(deviceInfo, fileGuid, msgDateTime, message, true);
			return true;
		}

		private static byte[] GetTaskForNotNumberDevice(IEnumerable<string> text)
		{
			// Lines are joined with ';' and then every ';' becomes a space, so the device receives
			// a single line prefixed "md" and ended with CRLF; e.g. {"a","b"} gives "mda b\r\n".
			// An empty line array gives "md\r\n".
			var aggregate = "md" + string.Join(";", text).Replace(';', ' ') + "\r\n";

			return Encoding.GetEncoding(1251).GetBytes(aggregate);
		}

		private byte[] GetTaskForDevice(Guid guid, string[] message, string login, DateTime dateTime)
		{
			// Type 0 is the message type. OnApplyServerCommand handles the same value as an
			// incoming message.
			var outputData = new AGNavigatorMessage(0, message, login, dateTime) { guid = guid };
			var outputDataSerialized = this.SerializeOutputData(outputData);
			return string.IsNullOrWhiteSpace(outputDataSerialized) ? null : PrepareDataForSending(outputDataSerialized);
		}

		/// <summary>
		/// Сериализует сообщение
		/// </summary>
		/// <param name="outputData"></param>
		/// <returns></returns>
		private string SerializeOutputData(AGNavigatorMessage outputData)
		{
			try
			{
				// Newlines are stripped so one message is one line. SaveTextData splits received
				// files on CRLF and parses each line separately.
				return (AGNavigatorMessage.Serialize(outputData)).Replace(Environment.NewLine, string.Empty);
			}
			catch (Exception e)
			{
				this.RaiseError(ErrorType.XMLCannotSerialize, e.Message + e.InnerException);
			}
			// The empty string on failure makes GetTaskForDevice return null, so nothing is
			// uploaded.
			return string.Empty;
		}

		/// <summary>
		/// Подготавливает строку к отправке на устройство (добавляет в начало FFFE (UTF-16))
		/// </summary>
		/// <param name="xmlData">Файл в виде строки</param>
		/// <returns></returns>
		private static byte[] PrepareDataForSending(string xmlData)
		{
			byte[] serverBuf;

			// The two prefixed bytes are the UTF-16 little-endian byte order mark. For example,
			// "<a/>" gives 8 bytes of text and a 10-byte buffer.
			var unicodeBytes = Encoding.Unicode.GetBytes(xmlData);
			serverBuf = new byte[unicodeBytes.Length + 2];

			serverBuf[0] = 0xFF;
			serverBuf[1] = 0xFE;
			Array.Copy(unicodeBytes, 0, serverBuf, 2, unicodeBytes.Length);

			return serverBuf;
		}

		public bool SendFileToCurrDevice(string file)
		{
			if (this.currentDevice == null)
			{
				return false;
			}
			return this.SendFile(this.currentDevice, file);
		}

		public bool SendFile(Guid deviceId, string file)
		{
			var deviceInfo = this.GetSendMessageDeviceInfo(deviceId);
			return this.SendFile(deviceInfo, file);
		}

		public bool SendFile(Guid deviceId, string file, byte[] data)
		{
			var deviceInfo = this.GetSendMessageDeviceInfo(deviceId);
			return this.SendFile(deviceInfo, file, data);
		}

		/// <summary>
		/// Always returns true. Each device is looked up and sent to independently.
		/// </summary>
		public bool SendFile(Guid[] devices, string file)
		{
			for (var i = 0; i < devices.Length; i++)
			{
				var deviceId = devices[i];
				this.SendFile(deviceId, file);
			}
			return true;
		}

		public bool SendFile(DeviceInfo deviceInfo, string file)
		{
			if (string.IsNullOrWhiteSpace(file))
				return false;

			var data = this.ReadFile(file);
			if (data == null)
				return false;

			return this.SendFile(deviceInfo, file, data);
		}

		/// <summary>
		/// Any I/O exception becomes a CannotReadFile error and a null result, and the caller then
		/// returns false.
		/// </summary>
		private byte[] ReadFile(string fileName)
		{
			try
			{
				return File.ReadAllBytes(fileName);
			}
			catch (Exception e)
			{
				this.RaiseError(ErrorType.CannotReadFile, e.Message + e.InnerException);
				return null;
			}
		}

		/// <summary>
		/// Uploads to the Mis source under the file's name without its directory. On success, a
		/// file entry with isServerMessage set is added to history.
		/// </summary>
		private bool SendFile(DeviceInfo deviceInfo, string fileName, byte[] fileLoadedData)
		{
			if (deviceInfo == null || deviceInfo.Server == null)
			{
				this.RaiseError(ErrorType.NoServerSettings);
				return false;
			}

			if (!this.Loaders.TryGetValue(deviceInfo.Server,
										  out var loader))
			{
				this.RaiseError(ErrorType.NoLoginPas, deviceInfo.Server);
				return false;
			}

			var requestPut = new RequestPutFile(deviceInfo.Serial,
															  Path.GetFileName(fileName),
															  fileLoadedData,
															  FileSource.Mis) { SplitTo = 655360 * 8 };
			// Загружаем файл на сервер.
			if (!this.UploadDataToServer(requestPut, loader)) return false;

			// The timestamp is taken after the upload, unlike SendMessage, which stamps before
			// uploading.
			var msgDateTime = DateTime.UtcNow;
			if (this.currentDevice != null && deviceInfo.Id == this.currentDevice.Id)
				this.RaiseFileAdding(msgDateTime, loader.UserLogin, fileName, true);
			this.UpdateDeviceChat(deviceInfo, msgDateTime, fileName, true);

			return true;
		}


		/// <summary>
		/// Builds UserDataFolder/HistoryFolder/server/login/serial. Server and login always come
		/// from the current device, even when another serial is passed, and the result is null
		/// without a current server or loader.
		/// </summary>
		internal string GetFolderByDevice(int serialDevice)
		{
			if (this.currentDevice?.Server == null)
				return null;

			if (!this.Loaders.TryGetValue(this.currentDevice.Server, out var loader))
				return null;

			return this.shellProvider.GetAbsoluteFileName(this.shellProvider.UserDataFolder,
				Path.Combine(this.settings.HistoryFolder, 
					$"{this.currentDevice.Server}", 
					$"{loader.UserLogin}", $"{serialDevice}"), true);
		}

		/// <summary>
		/// Добавляем сообщение в историю указанного клиента.
		/// </summary>
		/// <param name="deviceInfo">Информация об устройстве, в переписку с клиентом которого помещается сообщение.</param>
		/// <param name="guid"></param>
		/// <param name="date"></param>
		/// <param name="text">Текстовое содержимое сообщения</param>
		/// <param name="isServerMessage"></param>
		private void UpdateDeviceChat(DeviceInfo deviceInfo, Guid guid, DateTime date, string text, bool isServerMessage = false)
		{
			var chatMessage = ChatMessageFactory.CreateTextMessage(guid, date, text, isServerMessage);
			// History is written only when a loader exists for the device's server, since
			// UploadMessageToDb needs its login.
			this.UploadMessageToDb(deviceInfo, chatMessage);
		}

		/// <summary>
		/// Добавляем файл в историю указанного клиента
		/// </summary>
		/// <param name="deviceInfo">Информация об устройстве, в переписку с клиентом которого помещается сообщение.</param>
		/// <param name="date"></param>
		/// <param name="fileName"></param>
		/// <param name="isServerMessage"></param>
		private void UpdateDeviceChat(DeviceInfo deviceInfo, DateTime date, string fileName, bool isServerMessage = false)
		{
			// File entries get a new random guid that is never returned, so they cannot be looked
			// up by SetReadedMessage.
			var chatMessage = ChatMessageFactory.CreateFileMessage(Guid.NewGuid(), date, fileName, isServerMessage);
			this.UploadMessageToDb(deviceInfo, chatMessage);
		}

		/// <summary>
		/// Opens a HistoryLoader per call and finds the chat by server, login and serial. When none
		/// exists, it reuses or creates the server, user and device, links the device to the server
		/// and attaches a new ChatHistory to the message before SaveMessage.
		/// </summary>
		private void UploadMessageToDb(DeviceInfo deviceInfo, ChatMessage chatMessage)
		{
			// Drops the record silently when there is no server or loader, for example for
			// received messages while currentDevice is null.
			if (deviceInfo == null || deviceInfo.Server == null) return;

			if (!this.Loaders.TryGetValue(deviceInfo.Server, out var loader)) return;

			var loader2 = new HistoryLoader(this.shellProvider.UserDataFolder);
			using (loader2)
			{
				var chat = loader2.LoadChat(deviceInfo.Server, loader.UserLogin, deviceInfo.Serial);
				if (chat == null)
				{
					var server = loader2.LoadServer(deviceInfo.Server);
					User user = null;
					if (server == null)
						server = new Server { Host = deviceInfo.Server };
					else
						user = loader2.LoadUser(server, loader.UserLogin);
					if (user == null)
						user = new User { Login = loader.UserLogin, Server = server };
					var device = loader2.LoadDevice(deviceInfo.Serial) ?? new Device { Serial = deviceInfo.Serial };
					if (!device.Servers.Contains(server))
						device.AddServer(server);

					chat = new ChatHistory { Device = device, User = user };
				}

				chatMessage.Chat = chat;

				loader2.SaveMessage(chatMessage);
			}
		}

		/// <summary>
		/// Marks a sent message as read with the device's time. An unknown guid, or a message that
		/// is not a SentMessage, is ignored.
		/// </summary>
		private void SetReadedMessage(Guid guid, DateTime dateTime)
		{
			var loader = new HistoryLoader(this.shellProvider.UserDataFolder);
			using (loader)
			{
				var msg = loader.LoadMessage<SentMessage>(guid);
				if (msg == null) return;

				msg.IsReaded = true;
				msg.ReadingTime = dateTime;
				loader.SaveMessage(msg);
			}
		}
		#endregion

		#region Методы ipso facto залитые из провайдера данных

		#region public

		/// <summary>
		/// Replays only the messages on the same calendar day as the last stored one, in stored
		/// order. If the last message is at 23:50, nothing from the previous day is shown.
		/// </summary>
		public void LoadLastHistory(DeviceInfo deviceInfo)
		{
			if (deviceInfo?.Server == null) return;

			if (!this.Loaders.TryGetValue(deviceInfo.Server, out var loader))
				return;

			var loader2 = new HistoryLoader(this.shellProvider.UserDataFolder);
			using (loader2)
			{
				var chatHistory = loader2.LoadChat(deviceInfo.Server, loader.UserLogin, deviceInfo.Serial);
				if (chatHistory == null) return;

				// The chat user's login labels every replayed message, received ones included.
				var user = chatHistory.User.Login;

				var lastMessage = chatHistory.Messages.LastOrDefault();
				if (lastMessage == null) return;
				var serverTime = lastMessage.Date.Date;
				foreach (var m in chatHistory.Messages.Where(message => message.Date.Date == serverTime))
				{
					switch (m)
					{
						case SentMessage sm:
							this.RaiseMessageAdding(sm.Id, sm.Date, user, sm.Text, true);
							if (sm.IsReaded) this.RaiseMessageReaded(sm.Id, sm.ReadingTime);

							break;
						case ReceivedMessage rm:
							this.RaiseMessageAdding(rm.Id, rm.Date, user, rm.Text);
							break;
						case SentFile sf:
							this.RaiseFileAdding(sf.Date, user, sf.Text, true);
							break;
						case ReceivedFile rf:
							this.RaiseFileAdding(rf.Date, user, rf.Text);
							break;
					}
				}
			}
		}

		/// <summary>
		/// Loads the current device's whole chat into the viewer. It does nothing without a current
		/// server, a loader or a stored chat.
		/// </summary>
		public void LoadAllHistory(HistoryViewer historyViewer)
		{
			if (this.currentDevice?.Server == null)
				return;

			if (!this.Loaders.TryGetValue(this.currentDevice.Server, out var loader))
				return;

			var loader2 = new HistoryLoader(this.shellProvider.UserDataFolder);
			using (loader2)
			{
				var chatHistory = loader2.LoadChat(this.currentDevice.Server, loader.UserLogin, this.currentDevice.Serial);
				if (chatHistory == null) return;
				historyViewer.LoadChat(chatHistory);
			}
		}

		/// <summary>
		/// Requires a loader for the current device's server, but removes whichever chat is passed
		/// in.
		/// </summary>
		public void RemoveChatHistory(ChatHistory chatHistory)
		{
			if (this.currentDevice?.Server == null)
				return;

			if (!this.Loaders.TryGetValue(this.currentDevice.Server, out _))
				return;

			var loader2 = new HistoryLoader(this.shellProvider.UserDataFolder);
			using (loader2)
			{
				loader2.RemoveChat(chatHistory);
			}
		}

		#endregion

		#region private
		/// <summary>
		/// Runs on a thread-pool thread. It fetches Current and Historic file lists from every
		/// loader, plays a sound if anything is new, processes the current device, and asks the UI
		/// thread to refresh through the shell.
		/// </summary>
		private void TimerTick(object state)
		{
			// With no loaders the timer stops itself. Start must be called again after loaders are
			// added.
			if (this.Loaders.Count <= 0)
			{
				this.Stop();
				return;
			}

			// With no devices nothing is fetched, but the timer is still re-armed.
			if (this.Devices.Count > 0)
			{
				var now = DateTime.UtcNow;
				// Sets the cutoff; for example, a CheckPeriod of 3 makes server files older than
				// three days get deleted instead of shown.
				var startTime = now.AddDays(-this.settings.CheckPeriod);

				// Entries left from the previous tick for non-current devices are discarded. Those
				// devices' LastCheck did not advance, so their files are listed again.
				this.FileListProcessingFilesList.Clear();
				this.FileListProcessingForneFiles.Clear();

				var haveMessages = false;
				foreach (var loader in this.Loaders.Values)
				{
					// The |= operator keeps both requests running even after one has already found
					// messages.
					haveMessages |= this.GetFileList(startTime, loader, MessageFileType.Current, this.FileListProcessingForneFiles);
					// Returning here after Stop also skips re-arming the disposed timer.
					if (this.Unloaded)
						return;
					haveMessages |= this.GetFileList(startTime, loader, MessageFileType.Historic, this.FileListProcessingFilesList);
					if (this.Unloaded)
						return;
				}

				if (haveMessages)
					this.PlayMessageSound();

				// Incoming files are processed on this thread. Only the viewer notification is
				// marshalled through the shell's InvokeMethod.
				this.ShowIncomingMessages();
				this.shellProvider.InvokeMethod(new Action(this.ShowMessages));
			}

			// Если перед этим не было остановки таймера - инициализируем его снова.
			if (!this.Unloaded)
			{
				try
				{
					// The period is Infinite, so this schedules exactly one more tick. Stop can
					// dispose the timer between the Unloaded check and this call, which the empty
					// catch absorbs.
					this.timer?.Change(this.GetPeriodCalculate(), Timeout.Infinite);
				}
				catch (ObjectDisposedException)
				{
				}
			}
		}

		private void ShowMessages()
		{
			((IViewerProvider)this.shellProvider.Viewer).NewMessage();
		}

		/// <summary>
		/// Получает список файлов с сервера, устаревшие файлы удаляет с сервера,
		/// а новые помещает в словарь для обработки на клиенте.
		/// </summary>
		/// <param name="timeNow"></param>
		/// <param name="loader"></param>
		/// <param name="fileType"></param>
		/// <param name="dictionary">Словарь, в который будут помещены файлы для обработки на клиенте</param>
		/// <returns></returns>
		private bool GetFileList(DateTime timeNow, IDataLoader loader, MessageFileType fileType, Dictionary<int, List<ResponseFileItem>> dictionary)
		{
			// timeNow receives the cutoff from TimerTick, not the current time.
			var haveMessages = false;
			var source = fileType == MessageFileType.Current ? FileSource.ForneIn : FileSource.MisIn;
			var result = this.GetFileList(this.Devices.Keys.ToArray(), source, loader);
			if (result.Length == 0) return haveMessages;

			var filesToDelete = new List<RequestDeleteFile>();
			for (var i = 0; i < result.Length; i++)
			{
				var responseItem = result[i];
				// Skips names ending in ".ms.chat" unless they have the ms<guid>.ms.chat form. For
				// example, "abc.ms.chat" is skipped, while "photo.jpg" goes on to the next checks.
				if (!IsNumericCommand(responseItem.FileName) && IsBaseFile(responseItem.FileName))
					continue;

				// Files older than the cutoff are queued for deletion on the server and never
				// shown.
				if (responseItem.Modified < timeNow)
				{
					filesToDelete.Add(new RequestDeleteFile(responseItem));
					continue;
				}

				// A file is kept only if its device has a LastCheck entry and the file is newer
				// than it.
				if (!this.LastCheck.TryGetValue(
						responseItem.DeviceID,
						out var lastMessageFromDevice) ||
					responseItem.Modified <= lastMessageFromDevice)
				{
					continue;
				}

				if (dictionary.TryGetValue(responseItem.DeviceID, out var responses))
					responses.Add(responseItem);
				else
				{
					var list = new List<ResponseFileItem> {responseItem};
					dictionary[responseItem.DeviceID] = list;
				}

				haveMessages = true;
			}

			// Deletions for this loader and file type are sent as one batch.
			if (filesToDelete.Any())
				this.DeleteFile(filesToDelete.ToArray(), loader);

			return haveMessages;
		}

		/// <summary>
		/// Downloads the listed files and parses each non-empty one as the given device. Files of
		/// serials outside the device range are deleted from the server after reading, while
		/// device-range files stay there and rely on LastCheck and LastMsgGuidDict to avoid
		/// repeats.
		/// </summary>
		private void PrepareFileListForneFiles(ResponseFileItem[] res, IDataLoader loader, DeviceInfo deviceInfo)
		{
			var files = this.GetFile(res, loader);
			if (files.Length == 0) return;

			var filesToDelete = new List<RequestDeleteFile>();
			foreach (var file in files.Where(x => x.Data.Length != 0))
			{
				this.SaveData(file.Data, deviceInfo);

				if (!IsDeviceNumber(file.DeviceID))
					filesToDelete.Add(new RequestDeleteFile(file.DeviceID, file.FileName, file.Source));
			}

			if (filesToDelete.Any()) this.DeleteFile(filesToDelete.ToArray(), loader);
		}

		private ResponseFileItem[] GetFileList(int[] devices, FileSource fileSource, IDataLoader loader)
		{
			try
			{
				// Flattens the per-device responses into one item array. Any exception raises
				// DataCannotGet with the host and yields an empty array.
				return loader.GetFileList(devices, fileSource).Values.Where(x => x.Items.Any()).SelectMany(x => x.Items).ToArray();
			}
			catch (Exception e)
			{
				this.RaiseError(ErrorType.DataCannotGet, loader.Host + Environment.NewLine + e.Message + e.InnerException);
				return new ResponseFileItem[0];
			}
		}

		# region Обработка запроса на MIS-файл
		/// <summary>
		/// Downloads the listed historic files and saves each non-empty file belonging to a known
		/// device with ReceiveFiles.
		/// </summary>
		private void PrepareFileListFile(ResponseFileItem[] res, IDataLoader loader)
		{
			var files = this.GetFile(res, loader);
			if (!files.Any()) return;

			foreach (var file in files.Where(this.IsProcessFile))
			{
				this.ReceiveFiles(file, loader);
			}
		}

		private bool IsProcessFile(GetFileItem file)
		{
			return file.Data.Any() && this.Devices.ContainsKey(file.DeviceID);
		}

		private GetFileItem[] GetFile(ResponseFileItem[] res, IDataLoader loader)
		{
			// A null or empty request returns an empty array without contacting the server.
			if (res is not {Length: > 0})
				return new GetFileItem[0];
			try
			{
				return loader.GetFile(res).ToArray();
			}
			catch (Exception e)
			{
				this.RaiseError(ErrorType.DataCannotGet, loader.Host + Environment.NewLine + e.Message + e.InnerException);
				return new GetFileItem[0];
			}
		}
		#endregion

		private void SaveData(byte[] fileData, DeviceInfo device)
		{
			// The format is chosen by the same serial-range test the send side uses.
			if (IsDeviceNumber(device.Serial))
				this.SaveTextData(fileData, device.Serial, device.Name);
			else
				this.SaveTextDataWithoutNumber(fileData, device.Name);
		}

		/// <summary>
		/// Decodes the file as UTF-16 and splits it on CRLF. If the last applied guid occurs in the
		/// text, lines up to and including its line are skipped; for example, with lines A, B
		/// (holding the guid) and C, only C is applied.
		/// </summary>
		private void SaveTextData(byte[] fileData, int device, string deviceName)
		{
			var tasks = Encoding.Unicode.GetString(fileData);
			if (string.IsNullOrWhiteSpace(tasks)) return;

			var messages = tasks.Split(new[] {"\r\n"}, StringSplitOptions.RemoveEmptyEntries);
			var isProcessing = !this.LastMsgGuidDict.ContainsKey(device) ||
							   !tasks.Contains(this.LastMsgGuidDict[device].ToString());

			for (var i = 0; i < messages.Length; i++)
			{
				if (!isProcessing)
				{
					isProcessing = messages[i].Contains(this.LastMsgGuidDict[device].ToString());
					continue;
				}

				// Lines that fail to parse raise XMLFormatInvalid and are skipped. The loop then
				// continues with the next line.
				var notificationMessage = this.DeSerializeFromString(messages[i]);
				if (IsValid(notificationMessage))
					this.OnApplyServerCommand(notificationMessage, device, deviceName);
			}
		}

		/// <summary>
		/// Type 0 adds an incoming message to the UI and to currentDevice's history and records its
		/// guid in LastMsgGuidDict. Type 1 marks a sent message as read, but only when the sender
		/// is the current device, and other types are ignored.
		/// </summary>
		private void OnApplyServerCommand(AGNavigatorMessage message, int device, string deviceName)
		{
			switch (message.type)
			{
				case 0:
					// Нам пришло сообщение от какого-то устройства
					var data = string.Join(Environment.NewLine, message.message);
					this.RaiseMessageAdding(message.guid, message.dateTime, deviceName, data);
					this.UpdateDeviceChat(this.currentDevice, message.guid, message.dateTime, data);
					this.LastMsgGuidDict[device] = message.guid;
					break;
				case 1: // Подтверждение получения
					// Устройство уведомило нас о прочтении сообщения.
					if (this.currentDevice == null ||
						this.currentDevice.Serial != device)
						return;
					this.RaiseMessageReaded(message.guid, message.dateTime);
					this.SetReadedMessage(message.guid, message.dateTime);
					break;
			}
		}

		private AGNavigatorMessage DeSerializeFromString(string str)
		{
			try
			{
				return AGNavigatorMessage.DeSerialize(xmlHeader + str);
			}
			catch (Exception e)
			{
				this.RaiseError(ErrorType.XMLFormatInvalid, e.Message + e.InnerException);
				return null;
			}
		}

		private static bool IsValid(AGNavigatorMessage message)
		{
			// Requires a parsed object, a non-null line array and a non-empty guid.
			return message != null && (message.message != null && message.guid != Guid.Empty);
		}
		
		private void SaveTextDataWithoutNumber(byte[] data, string login)
		{
			// Decodes with code page 1251, the same encoding GetTaskForNotNumberDevice uses for
			// sending.
			var text = Encoding.GetEncoding(1251).GetString(data);
			if (string.IsNullOrWhiteSpace(text)) return;

			var matches = findNotNumber.Matches(text + ";");
			// Outside the anchored match, the text is split on ';'. For example, "a; b" becomes
			// "a" and " b", which are then trimmed.
			var parts = matches.Count != 0 ? matches.Cast<Match>().Select(m => m.Groups[1].Value) : text.Split(';');

			// Every part of one file shares a single timestamp and gets its own new guid.
			var date = DateTime.UtcNow;
			foreach (var part in parts.Where(p => !string.IsNullOrEmpty(p)))
			{
				var id = Guid.NewGuid();
				var trimmedPart = part.Trim();
				this.RaiseMessageAdding(id, date, login, trimmedPart);
				this.UpdateDeviceChat(this.currentDevice, id, date, trimmedPart);
			}
		}

		/// <summary>
		/// Сохраняет полученный с сервера файл на диск и добавляет его в историю.
		/// </summary>
		/// <param name="file">Полученный файл.</param>
		/// <param name="loader">Информация о сервере.</param>
		public void ReceiveFiles(GetFileItem file, IDataLoader loader)
		{
			// Files are stored under UserDataFolder/FilesFolder/login/serial, and the folder is
			// created on first use.
			var fileName = this.shellProvider.GetAbsoluteFileName(this.shellProvider.UserDataFolder,
																  Path.Combine(this.settings.FilesFolder,
																			   $"{loader.UserLogin}",
																			   $"{file.DeviceID}"), false);
			if (!Directory.Exists(fileName))
				Directory.CreateDirectory(fileName);

			var shortFileName = Path.GetFileName(file.FileName);
			// Only the last path segment of the server name is used. Empty, "." and ".." names are
			// rejected.
			if (string.IsNullOrWhiteSpace(shortFileName) || shortFileName == "." || shortFileName == "..")
				return;

			var fullFileName = fileName + "\\" + shortFileName;
			// An existing file with the same name is overwritten. On a write failure, no event or
			// history entry is produced.
			if (!this.WriteDataToFile(fullFileName, file.Data)) return;

			var msgDateTime = DateTime.UtcNow;
			// The device serial, as text, labels the incoming file in the event.
			this.RaiseFileAdding(msgDateTime, file.DeviceID.ToString(), fullFileName);
			this.UpdateDeviceChat(this.currentDevice, msgDateTime, fullFileName);
		}

		#endregion

		/// <summary>
		/// Пытается записать данные в файл
		/// </summary>
		/// <param name="fileName">Название и путь к файлу</param>
		/// <param name="data">Данные для записи</param>
		/// <returns></returns>
		private bool WriteDataToFile(string fileName, byte[] data)
		{
			try
			{
				File.WriteAllBytes(fileName, data);
				return true;
			}
			catch (Exception e)
			{
				this.RaiseError(ErrorType.CannotSaveFile, e.Message + e.InnerException);
				return false;
			}
		}

		/// <summary>
		/// Server delete failures raise CannotDeleteFileOnServer and are not rethrown, so the files
		/// are listed again on later ticks.
		/// </summary>
		private void DeleteFile(RequestDeleteFile[] request, IDataLoader loader)
		{
			try
			{
				loader.DeleteFile(request);
			}
			catch (Exception e)
			{
				this.RaiseError(ErrorType.CannotDeleteFileOnServer, e.Message + e.InnerException);
			}
		}

		/// <summary>
		/// Succeeds only when the server returns at least one result and every result is OK. An
		/// empty result returns false without raising an error.
		/// </summary>
		private bool UploadDataToServer(RequestPutFile request, IDataLoader loader)
		{
			try
			{
				var result = loader.PutFile(new[] {request}).ToArray();
				if (result.Any())
					return result.All(x => x.IsOK);
				return false;
			}
			catch (Exception e)
			{
				this.RaiseError(ErrorType.DataCannotGet, loader.Host + Environment.NewLine + e.Message + e.InnerException);
				return false;
			}
		}
		#endregion

		#region Свойства

		public bool IsWorking => this.timer != null;

		/// <summary>
		/// Processes the pending Current and Historic files of the current device only, then
		/// advances its LastCheck to the newest Modified among them. The first call for a device
		/// records DateTime.MinValue, which enables listing for it.
		/// </summary>
		public void ShowIncomingMessages()
		{
			if (this.currentDevice?.Server == null)
				return;

			if (!this.Loaders.TryGetValue(this.currentDevice.Server, out var loader))
				return;

			var device = this.currentDevice.Serial;
			var maxTime = DateTime.MinValue;
			if (this.FileListProcessingForneFiles.TryGetValue(device, out var data))
			{
				this.PrepareFileListForneFiles(data.ToArray(), loader, this.currentDevice);

				// Max is safe here because each list is created holding one item.
				var max = data.Max(x => x.Modified);
				if (max is { } && max > maxTime)
				{
					maxTime = max;
				}

				this.FileListProcessingForneFiles.Remove(device);
			}

			if (this.FileListProcessingFilesList.TryGetValue(device, out var data2))
			{
				this.PrepareFileListFile(data2.ToArray(), loader);
				var max = data2.Max(x => x.Modified);
				if (max is { } && max > maxTime)
				{
					maxTime = max;
				}

				this.FileListProcessingFilesList.Remove(device);
			}

			// LastCheck never moves backwards. A tick with nothing new keeps the earlier value.
			if (this.LastCheck.TryGetValue(device, out var check))
			{
				if (maxTime > check)
				{
					this.LastCheck[device] = maxTime;
				}
			}
			else
			{
				this.LastCheck[device] = maxTime;
			}
		}

		/// <summary>
		/// Reads the viewer's selection and caches it as currentDevice. An empty selection returns
		/// null and leaves currentDevice unchanged.
		/// </summary>
		public DeviceInfo GetSelectedDevice()
		{
			var unit = ((IViewerProvider)this.shellProvider.Viewer).GetCurrentDSGroupOrDevice();
			if (unit == Guid.Empty)
				return null;

			return this.currentDevice = this.GetSendMessageDeviceInfo(unit);
		}
		/// <summary>
		/// Получает информацию об устройстве с указанным guid
		/// </summary>
		/// <param name="guid">Guid устройства</param>
		/// <returns>Структура, описывающая устройство</returns>
		private DeviceInfo GetSendMessageDeviceInfo(Guid guid)
		{
			// A device without a serial gets 0, which sends in the plain-text format.
			var serialStudent = this.shellProvider.GetSerialNumber(guid);
			var studentElement = this.shellProvider.GetElementNodeInfo(ElementType.Devices, guid);
			var stName = studentElement?.Name;
			var stPath = studentElement?.GroupPath;
			var deviceNote = new RegistryProperty("Note");
			// The Note property is read into deviceNote, and a missing value leaves note null.
			this.shellProvider.PropertiesRegistry.GetProps(ElementType.Devices, guid, false, deviceNote, default);

			string note = deviceNote.value?.ToString();

			var iosVersion = this.GetIOSVersion(guid);
			return new DeviceInfo(guid, serialStudent.GetValueOrDefault(), stName, stPath, note, iosVersion);
		}

		#endregion

		#region Implementation of IDisposable

		/// <summary>
		/// Sets Unloaded first so a running tick neither continues nor re-arms, then releases the
		/// timer and sound player.
		/// </summary>
		public void Dispose()
		{
			this.Unloaded = true;
			this.timer?.Dispose();

			this.simpleSoundPlayer?.Dispose();
		}

		#endregion
	}
}
