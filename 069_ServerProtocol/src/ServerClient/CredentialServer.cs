using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;

namespace ServerClient
{
    internal partial class CredentialServer : Version3Server
    {
        #region Private fields

        private readonly BasicUserCredentials _credentials;

        #endregion

        #region Constructor

        /// <summary>
        /// Создаёт экземпляр прокси-объекта с указанным именем хоста и порта.
        /// </summary>
        /// <param name="address">Адрес сервера.</param>
        /// <param name="credentials">Учётные данные.</param>
        public CredentialServer(NetServerAddress address, BasicUserCredentials credentials)
        {
            // The same credentials are passed to the client and kept for Username, so both always
            // name the same user.
            client = CreateClient(address, credentials);
            _credentials = credentials;
        }

        /// <summary>
        /// Создаёт экземпляр прокси-объекта с указанным именем хоста и порта.
        /// </summary>
        /// <param name="address">Адрес сервера.</param>
        /// <param name="credentials">Учётные данные.</param>
        /// <param name="timeRefreshRate">Период в миллисекундах, ослабления нагрузки при отслеживании омни-места.</param>
        public CredentialServer(NetServerAddress address, BasicUserCredentials credentials, int timeRefreshRate)
            : base(timeRefreshRate)
        {
            // Same setup as the other constructor; only the base receives the refresh period.
            client = CreateClient(address, credentials);
            _credentials = credentials;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Значение, определяющее, поддерживает ли источник данных получение фотографий.
        /// </summary>
        public override bool SupportPhotoLoading
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Возвращает тип сервера данных.
        /// </summary>
        public override ServerType ServerType
        {
            get
            {
                return ServerType.Version4;
            }
        }

        /// <summary>
        /// Возвращает имя пользователя.
        /// </summary>
        public override string Username
        {
            get
            {
                return _credentials.Username;
            }
        }

        /// <summary>
        /// Возвращает версию сервера данных.
        /// </summary>
        /// <param name="resetEvent">Событие в состании "прервано".</param>
        /// <returns>Версия, если она получена успешно, иначе - null.</returns>
        public override Version GetServerVersion(ManualResetEventSlim resetEvent)
        {
            // Returns null when the version could not be obtained, as the contract above states;
            // callers must check before use.
            return client.ReadHostAddress(resetEvent);
        }

        /// <summary>
        /// Выполняет авторизацию.
        /// </summary>
        /// <returns>ServerErrorCode.NoError, если авторизация успешна, иначе - соответствующий код ошибки.</returns>
        public override ServerErrorCode Authorization()
        {
            try
            {
                // Authorization works by asking for a device list: only the first element is
                // pulled, so a lazy sequence has to reach the server before this returns, and a
                // sign-in failure shows up as a DataLoaderException whose code is returned. Any
                // other exception type is not caught here.
                client.GetDevices(null).FirstOrDefault();

                return ServerErrorCode.NoError;
            }
            catch (DataLoaderException exx)
            {
                return exx.ErrorCode;
            }
        }

        /// <summary>
        /// Возвращает список устройств.
        /// </summary>
        /// <param name="resetEvent">Событие в состании "прервано".</param>
        /// <returns>Список устройств, сгруппированных по омни-местам.</returns>
        public override IEnumerable<Device[]> GetDevices(ManualResetEventSlim resetEvent)
        {
            // All devices come back as one group, so the result always holds exactly one array,
            // even when that array is empty.
            return new[] { client.GetDeviceList(resetEvent).ToArray() };
        }

        /// <summary>
        /// Возвращает список устройств.
        /// </summary>
        /// <param name="obj">Омни-место.</param>
        /// <param name="resetEvent">Событие в состании "прервано".</param>
        /// <returns>Список устройств, сгруппированных по омни-местам.</returns>
        public override IEnumerable<Device[]> GetDevices(IMivotixObject obj, ManualResetEventSlim resetEvent)
        {
            if (obj == null)
            {
                // A null object means no filter, so the base class listing is used.
                return base.GetDevices(resetEvent);
            }

            if (obj.Type == ObjectType.Device)
            {
                // A Device object is filtered by its Name. Every id the client returns is wrapped
                // as a Device with billing state On and a null third argument, so no billing data
                // from the server is kept here.
                return new[] { (from id in client.GetDevices(obj.Name, resetEvent) select new Device(id, BillingState.On, null)).ToArray() };
            }

            // Object types other than Device are not filtered: the caller gets the same grouping
            // as the base class gives for the unfiltered list.
            return base.GetDevices(resetEvent);
        }

        /// <summary>
        /// Возвращает загрузчик показаний камер.
        /// </summary>
        /// <returns>Экземпляр загрузчика.</returns>
        public override IPhotoLoader GetPhotoLoader()
        {
            return new ServerPhotoLoader(this);
        }

        /// <summary>
        /// Возвращает загрузчик омни-мест.
        /// </summary>
        /// <returns>Экземпляр загрузчика.</returns>
        public override IFileManager GetFileManager()
        {
            return new FileService(this);
        }

        /// <summary>
        /// Возвращает менеджер пользователей.
        /// </summary>
        /// <returns>Экземпляр менеджера.</returns>
        public override IUserManager GetUserManager()
        {
            // The user manager is the only one given the client directly as well as this server.
            return new UserManager(this, client);
        }

        /// <summary>
        /// Возвращает менеджер устройств.
        /// </summary>
        /// <returns>Экземпляр менеджера.</returns>
        public override IDeviceManager GetDeviceManager()
        {
            return new DeviceManager(this);
        }

        #endregion
    }
}
