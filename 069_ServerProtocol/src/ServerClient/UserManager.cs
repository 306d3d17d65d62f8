using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using ServerProtocol.Universal.DataLoaders;
using ServerProtocol.Universal.Version3;
using ServerProtocol.Universal.Version4;

namespace ServerClient
{
    /// <summary>
    /// Менеджер для работы с правами пользователей
    /// </summary>
    internal partial class UserManagerV4 : IUserManager
    {
        #region Поля

        readonly DataLoaderV4 m_UserInternal;
        readonly ILowLevelDataLoader m_DataLoader;
        #endregion
        #region Конструкторы

        /// <summary>
        /// Конструктор, инициализирующий новый экземпляр подключения <see cref="UserManagerV4"/>
        /// </summary>
        /// <param name="ui">Данные подключения</param>
        /// <param name="dataLoader">Объект для взаимодействия с сервером</param>
        public UserManagerV4(DataLoaderV4 ui, ILowLevelDataLoader dataLoader)
        {
            // Both references are stored without a null check, so a null here fails only on first
            // use.
            m_UserInternal = ui;
            m_DataLoader = dataLoader;
        }

        #endregion

        #region Методы

        #region Права

        /// <summary>
        /// Структура, содержащая все поддерживаемые права
        /// </summary>
        private static readonly Dictionary<RightType, Permissions> Rights = new Dictionary<RightType, Permissions>
        {
            {RightType.EditUsers, Permissions.EditUsers},
            {RightType.UploadFiles, Permissions.UploadFiles},
            {RightType.RequestOnlyLastPosition, Permissions.RequestOnlyLastPosition},
            {RightType.RequestAllDevices, Permissions.RequestAllDevices},
            {RightType.ServerAdministrator, Permissions.ServerAdministrator},
            {RightType.EditAttributes, Permissions.EditAttributes},
            {RightType.ReadOwnDirectory, Permissions.ReadOwnDirectory},
            {RightType.ReadCamPhoto, Permissions.ReadCamPhoto},
            {RightType.ReadDevFiles, Permissions.ReadDevFiles},
            {RightType.ReadConf, Permissions.ReadConf},
            {RightType.ReadMessages, Permissions.ReadMessages},
            {RightType.ReadFromDevFiles, Permissions.ReadFromDevFiles},
            {RightType.ReadAnothersCatalogs, Permissions.ReadAnothersCatalogs},
            {RightType.WriteOwnDirectory, Permissions.WriteOwnDirectory},
            {RightType.WriteCamPhoto, Permissions.WriteCamPhoto},
            {RightType.WriteDevFiles, Permissions.WriteDevFiles},
            {RightType.WriteConf, Permissions.WriteConf},
            {RightType.WriteMessages, Permissions.WriteMessages},
            {RightType.WriteFromDevFiles, Permissions.WriteFromDevFiles},
            {RightType.WriteAnothersCatalogs, Permissions.WriteAnothersCatalogs}
        };

        /// <summary>
        /// Получение результирующего набора прав текущего пользователя
        /// </summary>
        /// <param name="resetEvent">Объект, позволяющий управлять жизнью потока. Если значение свойства <c>NoResetEvent</c> установлено, нельзя прервать выполнение потока.</param>
        /// <returns>Перечень прав</returns>
        public InheritedUserRight[] GetRights(ManualResetEventSlim resetEvent = null)
        {
            // The capabilities come from the server on each call and are not cached here.
            return GetRightsEnumerator(m_DataLoader.GetUserPermissions(resetEvent)).ToArray();
        }

        /// <summary>
        /// Перечисление прав, установленных в заданном наборе прав
        /// </summary>
        /// <param name="rights">Набор прав</param>
        /// <returns>Набор преобразованных прав</returns>
        private IEnumerable<InheritedUserRight> GetRightsEnumerator(Permissions rights)
        {
            // A right is reported if any bit of its capability value is set in the server mask.
            // Server bits with no entry in Rights are dropped. Every reported right is Allowed,
            // and none is reported as denied.
            foreach (KeyValuePair<RightType, Permissions> right in Rights.Where(right => (rights & right.Value) != 0))
                yield return new InheritedUserRight(right.Key, RightState.Allowed);
        }
        #endregion

        #region Атрибуты

        /// <summary>
        /// Получить список имен доступных атрибутов для заданного объекта
        /// </summary>
        /// <param name="obj">Параметры объекта</param>
        /// <param name="resetEvent">Объект, позволяющий управлять жизнью потока. Если значение свойства <c>NoResetEvent</c> установлено, нельзя прервать выполнение потока.</param>
        /// <returns>Список атрибутов</returns>
        public ObjectAttribute[] GetListOfAttributes(IMivotixObject obj, ManualResetEventSlim resetEvent = null)
        {
            // A null value map is passed because the list request asks only for names.
            return m_DataLoader.AttributeOperation(AttributeControlRequestType.GetList, obj, null, resetEvent);
        }

        /// <summary>
        /// Получить набор атрибутов и их значений для заданного объекта
        /// </summary>
        /// <param name="obj">Параметры объекта</param>
        /// <param name="attributes">Список атрибутов для запроса</param>
        /// <param name="resetEvent">Объект, позволяющий управлять жизнью потока. Если значение свойства <c>NoResetEvent</c> установлено, нельзя прервать выполнение потока.</param>
        /// <returns>Список значений атрибутов</returns>
        public ObjectAttribute[] GetAttributesValues(IMivotixObject obj, IEnumerable<string> attributes, ManualResetEventSlim resetEvent = null)
        {
            try
            {
                // The server protocol takes a name-to-value map, so the requested names are sent
                // with empty values. Duplicate names make ToDictionary throw ArgumentException
                // before any request is sent.
                return m_DataLoader.AttributeOperation(AttributeControlRequestType.GetValue, obj, attributes.ToDictionary(a => a, a => string.Empty), resetEvent);
            }
            catch (DataLoaderException error)
            {
                // Only UnknownRequestType is turned into an empty result, for servers that do not
                // know this request. Every other error is rethrown unchanged.
                if (error.ErrorCode != ServerErrorCode.UnknownRequestType)
                    throw;
                // An empty array, rather than null, so callers can iterate without a check.
                return new ObjectAttribute[0];
            }
        }

        /// <summary>
        /// Получить набор атрибутов и их значений для заданного набора объектов
        /// </summary>
        /// <param name="objects">Список объектов</param>
        /// <param name="attributes">Список атрибутов для запроса</param>
        /// <param name="resetEvent">Объект, позволяющий управлять жизнью потока. Если значение свойства <c>NoResetEvent</c> установлено, нельзя прервать выполнение потока.</param>
        /// <returns>Список атрибутов и значений</returns>
        public Dictionary<MivotixObject, ObjectAttribute[]> GetAttributesValues(IList<IMivotixObject> objects, IEnumerable<string> attributes, ManualResetEventSlim resetEvent = null)
        {
            Dictionary<MivotixObject, ObjectAttribute[]> result = new Dictionary<MivotixObject, ObjectAttribute[]>(objects.Count);
            // The names are materialised once, so a lazy sequence is not re-enumerated for each
            // object.
            List<string> attrQuery = attributes.ToList();
            foreach (IMivotixObject obj in objects)
            {
                // Cancellation is checked between objects, and an object already requested is not
                // interrupted here.
                resetEvent.ThrowCancelIfSet();
                ObjectAttribute[] attr = GetAttributesValues(obj, attrQuery, resetEvent);
                // The key is a new MivotixObject built from obj. Two objects that produce equal keys
                // make Add throw, so duplicates in the input list are rejected.
                result.Add(new MivotixObject(obj), attr);
            }

            return result;
        }

        /// <summary>
        /// Установить значения атрибутов к заданному объекту
        /// </summary>
        /// <param name="obj">Параметры объекта</param>
        /// <param name="attributes">Список атрибутов со значениями</param>
        /// <param name="resetEvent">Объект, позволяющий управлять жизнью потока. Если значение свойства <c>NoResetEvent</c> установлено, нельзя прервать выполнение потока.</param>
        /// <returns>Результат установки значений атрибутов</returns>
        public AccessResult SetAttributesValues(IMivotixObject obj, Dictionary<string, string> attributes, ManualResetEventSlim resetEvent = null)
        {
            // The server reply is discarded. AccessResult.Ok is returned whenever no exception was
            // thrown.
            m_DataLoader.AttributeOperation(AttributeControlRequestType.SetValue, obj, attributes, resetEvent);
            return AccessResult.Ok;
        }

        /// <summary>
        /// Установить значения атрибутов к заданному объекту
        /// </summary>
        /// <param name="obj">Параметры объекта</param>
        /// <param name="attributes">Список атрибутов со значениями</param>
        /// <param name="resetEvent">Объект, позволяющий управлять жизнью потока. Если значение свойства <c>NoResetEvent</c> установлено, нельзя прервать выполнение потока.</param>
        /// <returns>Результат установки значений атрибутов</returns>
        public AccessResult SetAttributesValues(IMivotixObject obj, IEnumerable<ObjectAttributeBase> attributes, ManualResetEventSlim resetEvent = null)
        {
            // Duplicate names in attributes make ToDictionary throw before anything is sent.
            return SetAttributesValues(obj, attributes.ToDictionary(a => a.Name, a => a.Value), resetEvent);
        }

        /// <summary>
        /// Удалить атрибуты с заданными именами у объекта
        /// </summary>
        /// <param name="obj">Параметры объекта</param>
        /// <param name="attributes">Список имен атрибутов</param>
        /// <param name="resetEvent">Объект, позволяющий управлять жизнью потока. Если значение свойства <c>NoResetEvent</c> установлено, нельзя прервать выполнение потока.</param>
        /// <returns>Результат удаления атрибутов</returns>
        public AccessResult RemoveAttributes(IMivotixObject obj, IEnumerable<string> attributes, ManualResetEventSlim resetEvent = null)
        {
            // The names go out as a map with empty values, in the same shape as a value request.
            // Duplicate names throw before the call.
            m_DataLoader.AttributeOperation(AttributeControlRequestType.Remove, obj, attributes.ToDictionary(a => a, a => string.Empty), resetEvent);
            return AccessResult.Ok;
        }

        #endregion

        #region Управление токенами

        /// <summary>
        /// Создает новый постоянный токен
        /// </summary>
        /// <param name="tokenType">Тип токена</param>
        /// <param name="resetEvent">Объект, позволяющий управлять жизнью потока. Если значение свойства <c>NoResetEvent</c> установлено, нельзя прервать выполнение потока.</param>
        /// <returns>Токен</returns>
        public string CreatePersistentToken(ServerProtocol.Universal.Version5.PersistentTokenType tokenType, ManualResetEventSlim resetEvent = null)
        {
            return null;
        }

        #endregion
        #endregion
    }
}
