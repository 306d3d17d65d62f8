using System.Collections.Generic;
using ServerClient;
using ServerProtocol.AtgParsing;

namespace ServerProtocol.Universal.Version3
{
    /// <summary>
    ///     Предоставляет пароли для устройств из базы данных MSIL.
    /// </summary>
    public class AtgDevicePasswordProvider : IDevicePasswordProvider
    {

        private const bool PreLoad = true;

        #region Fields

        private readonly string _path;

        #endregion

        /// <summary>
        ///     Инициализирует новый экземпляр класса <see cref="AtgDevicePasswordProvider" />
        /// </summary>
        /// <param name="path">Путь к базе данных MSIL</param>
        public AtgDevicePasswordProvider(string path = @"Dbf")
        {
            // The default "Dbf" is resolved against the current working directory.
            _path = path;
        }

        #region IDevicePasswordProvider

        /// <summary>
        ///     Получает список устройств.
        /// </summary>
        public IEnumerable<DeviceInfo> GetDevices()
        {
            DeviceInfoSource vehicle = new DeviceInfoSource();
            // Only a missing directory is turned into an empty list. Every other exception from
            // the source reaches the caller.
            try
            {
                return vehicle.GetDevices(_path);
            }
            catch (System.IO.DirectoryNotFoundException)
            {
                return new DeviceInfo[0];
            }
        }

        #endregion
    }
}
