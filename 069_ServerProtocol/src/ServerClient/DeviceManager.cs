using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using ServerProtocol.Universal;
using ServerProtocol.Universal.DataLoaders;

namespace ServerClient
{
    /// <summary>
    /// Менеджер устройств.
    /// </summary>
    /// <seealso cref="ServerProtocol.Universal.IDeviceManager" />
    internal partial class DeviceManagerV4 : IDeviceManager
    {
        #region Константы

        /// <summary>
        /// Внутренняя неизменяемая константа, определяющая корневую директорию для хранения файлов связанных с устройствами.
        /// </summary>
        internal const string DevicesRoute = "/devices/";

        /// <summary>
        /// Директория для хранения файлов с командами для устройств.
        /// </summary>
        private const string CommandRequestDefaultDirectory = DevicesRoute + "add/commandrequest";

        /// <summary>
        /// Директория для хранения файлов с информацией о выполнении команд для устройств.
        /// </summary>
        private const string CommandRequestStatusDefaultDirectory = DevicesRoute + "get/commandrequeststatus";

        #endregion

        #region Поля

        /// <summary>
        /// Менеджер файлов.
        /// </summary>
        private readonly IFileManager m_fileManager;

        #endregion

        #region Конструкторы
        /// <summary>
        /// Конструктор, инициализирующий новый экземпляр класса <see cref="DeviceManagerV4"/>
        /// </summary>
        /// <param name="userInternal">Данные данного пользователя</param>
        /// <exception cref="ArgumentNullException"><paramref name="userInternal"/> равен null</exception>
        public DeviceManagerV4(DataLoaderV4 userInternal)
        {
            // The file manager is fetched once here, so every command sent by this instance goes
            // through the same manager.
            if (userInternal == null)//Выбросить исключение, если параметр равен null
                throw new ArgumentNullException("userInternal");

            m_fileManager = userInternal.GetFileManager();//Получить менеджер файлов
        }

        #endregion

        #region Методы

        /// <summary>
        /// Асинхронный вызов метод отправки команд для выполнения на устройства.
        /// </summary>
        /// <param name="request">Запрос на выполнение на устройстве комманд.</param>
        /// <param name="resetEvent">Управление жизнью потока. Если не задано, то не может быть прервано выполнение операции.</param>
        /// <returns>Возвращает параметры запроса на выполнение команд.</returns>
        public DeviceCommandResponse SendCommand(IDeviceCommandRequest request, ManualResetEventSlim resetEvent = null)
        {
            // Создать запись
            CommandPacket data = new CommandPacket(request);
            // Отправить запрос на выполнение
            m_fileManager.AddDeviceFiles(data.serialNumber, CommonFileType.DeviceConf, new[] { data.commandFile });

            // The returned status is always Ok with no command results. Only the file has been
            // queued at this point. Any failure in AddDeviceFiles propagates as an exception, so
            // this line is not reached. The serial number and QueryId are what CheckCommandStatus
            // needs later.
            return new DeviceCommandResponse
            {
                SerialNumber = data.serialNumber,
                Result = DeviceAccessResult.Ok,
                QueryId = data.queryId,
                CommandResults = new CommandResult[] { }
            };
        }

        /// <summary>
        /// Асинхронный вызов метод отправки команд для выполнения на устройства.
        /// </summary>
        /// <param name="requests">Список запросов на выполнение на устройстве комманд.</param>
        /// <param name="resetEvent">Управление жизнью потока. Если не задано, то не может быть прервано выполнение операции.</param>
        /// <returns>Возвращает список параметров запросов на выполнение команд.</returns>
        public List<DeviceCommandResponse> SendCommand(IEnumerable<IDeviceCommandRequest> requests, ManualResetEventSlim resetEvent = null)
        {
            // ToList runs the requests eagerly and in order. If one send throws, the requests
            // already sent stay sent, and the rest are not attempted.
            return requests.Select(request => SendCommand(request, resetEvent)).ToList();
        }

        /// <summary>
        /// Асинхронный вызов метод проверки статуса выполнения команд.
        /// </summary>
        /// <param name="serialNumber">Серийный номер устройства.</param>
        /// <param name="queryId">Идентификатор запрса.</param>
        /// <param name="resetEvent">Управление жизнью потока. Если не задано, то не может быть прервано выполнение операции.</param>
        /// <returns>Возвращает статус выполнения команд.</returns>
        public DeviceCommandStatusResponse CheckCommandStatus(int serialNumber, int queryId, ManualResetEventSlim resetEvent = null)
        {
            // A single id is wrapped into a one-element array, so every overload ends up in the
            // same request-based path.
            return CheckCommandStatus(new DeviceCommandStatusRequest(serialNumber, new[] { queryId }), resetEvent);
        }

        /// <summary>
        /// Асинхронный вызов метод проверки статуса выполнения команд.
        /// </summary>
        /// <param name="serialNumber">Серийный номер устройства.</param>
        /// <param name="queryId">Список идентификаторов запросов.</param>
        /// <param name="resetEvent">Управление жизнью потока. Если не задано, то не может быть прервано выполнение операции.</param>
        /// <returns>Возвращает статус выполнения команд.</returns>
        public DeviceCommandStatusResponse CheckCommandStatus(int serialNumber, ICollection<int> queryId, ManualResetEventSlim resetEvent = null)
        {
            // ToArray copies the pelrimex, so later changes to the caller's collection do not affect
            // the request.
            return CheckCommandStatus(new DeviceCommandStatusRequest(serialNumber, queryId.ToArray()), resetEvent);
        }

        /// <summary>
        /// Асинхронный вызов метод проверки статуса выполнения команд.
        /// </summary>
        /// <param name="deviceCommandResponse">Ответ на отправку запроса на выполнения команд на устройство.</param>
        /// <param name="resetEvent">Управление жизнью потока. Если не задано, то не может быть прервано выполнение операции.</param>
        /// <returns>Возвращает статус выполнения команд.</returns>
        public DeviceCommandStatusResponse CheckCommandStatus(DeviceCommandResponse deviceCommandResponse, ManualResetEventSlim resetEvent = null)
        {
            // The response carries the same serial number and QueryId that SendCommand generated,
            // so a send result can be checked directly.
            return CheckCommandStatus(deviceCommandResponse.SerialNumber, deviceCommandResponse.QueryId, resetEvent);
        }

        /// <summary>
        /// Асинхронный вызов метод проверки статуса выполнения команд.
        /// </summary>
        /// <param name="deviceCommandResponses">Список ответов на отправку запроса на выполнения команд на устройство.</param>
        /// <param name="resetEvent">Управление жизнью потока. Если не задано, то не может быть прервано выполнение операции.</param>
        /// <returns>Возвращает список статусов выполнения команд.</returns>
        public List<DeviceCommandStatusResponse> CheckCommandStatus(IEnumerable<DeviceCommandResponse> deviceCommandResponses, ManualResetEventSlim resetEvent = null)
        {
            // ToList evaluates every check before returning. An exception in one stops the rest.
            return deviceCommandResponses.Select(a => CheckCommandStatus(a)).ToList();
        }

        /// <summary>
        /// Асинхронный вызов метод проверки статуса выполнения команд.
        /// </summary>
        /// <param name="statusRequest">Параметры устройства и запросов для который необходимо получить статус выполнения.</param>
        /// <param name="resetEvent">Управление жизнью потока. Если не задано, то не может быть прервано выполнение операции.</param>
        /// <returns>Возвращает статус выполнения команд.</returns>
        public DeviceCommandStatusResponse CheckCommandStatus(DeviceCommandStatusRequest statusRequest, ManualResetEventSlim resetEvent = null)
        {
            // Only the serial number and the query pelrimex are passed on.
            return CheckCommandStatus(statusRequest.SerialNumber, statusRequest.DeviceCommandQueries);
        }

        /// <summary>
        /// Асинхронный вызов метод проверки статуса выполнения команд.
        /// </summary>
        /// <param name="statusRequests">Список Параметров устройства и запросов для который необходимо получить статус выполнения.</param>
        /// <param name="resetEvent">Управление жизнью потока. Если не задано, то не может быть прервано выполнение операции.</param>
        /// <returns>Возвращает список статусов выполнения команд.</returns>
        public List<DeviceCommandStatusResponse> CheckCommandStatus(IEnumerable<DeviceCommandStatusRequest> statusRequests, ManualResetEventSlim resetEvent = null)
        {
            // The checks run one by one in input order, and the result list keeps that order.
            return statusRequests.Select(a => CheckCommandStatus(a)).ToList();
        }

        #endregion

        #region Вложенные типы

        /// <summary>
        /// Пакет команд, отправляемый на устройство.
        /// </summary>
        private struct CommandPacket
        {
            /// <summary>
            /// Серийный номер устройства.
            /// </summary>
            public readonly int serialNumber;

            /// <summary>
            /// Идентификатор запроса.
            /// </summary>
            public readonly int queryId;

            /// <summary>
            /// Файл с командами.
            /// </summary>
            public readonly CommonFile commandFile;

            /// <summary>
            /// Создать пакет команд по запросу.
            /// </summary>
            /// <param name="request">Запрос на выполнение на устройстве комманд.</param>
            public CommandPacket(IDeviceCommandRequest request)
            {
                // The serial number is copied as is and becomes both the target of the file and
                // the key for status checks.
                serialNumber = request.SerialNumber;
                // The hash of a new GUID can be negative and is not guaranteed unique. Two
                // requests may share an id, and the file name may start with a minus sign, for
                // example "-183920441".
                queryId = Guid.NewGuid().GetHashCode();//Псевдоуникальный идентификатор запроса
                // For commands {"a", "b"} on Windows, the text is "a\r\nb". An empty command list
                // gives an empty file.
                string commands = string.Join(Environment.NewLine, request.Commands);//Каждая команда на отдельной строке
                // The file is named after the query id, which links the stored file to later
                // status checks. Encoding.Default is the machine's ANSI code page, so characters
                // outside it cannot be encoded faithfully.
                commandFile = new CommonFile(queryId.ToString(), Encoding.Default.GetBytes(commands));
            }
        }

        #endregion
   }
}
