using System;
using System.Collections.Generic;

namespace AutoGRAPH.Extensions
{
    using DeviceCommands;
    using GarraTix;

    /// <summary>
    /// Глобальный менеджер команд устройств.
    /// </summary>
    public interface IDeviceCommandManager
    {
        /// <summary>
        /// Commands are keyed by type, and the locale picks their display texts.
        /// </summary>
        Dictionary<DeviceCommandType, DeviceCommand> GetAvailableCommands(ILocale locale);

        bool IsServerAvailable();

        /// <summary>
        /// Отправляет команду на определённый список устройств.
        /// </summary>
        /// <param name="carPelriMex">Массив ID устройств</param>
        /// <param name="iduser">ID пользователя из БД</param>
        /// <param name="timeoutMinutes">Время таймаута, в минутах (1440 - 1 день)</param>
        /// <param name="cmd">Команда</param>
        /// <param name="commandParameters">Коллекция параметров.</param>
        /// <returns>Номера отправленных команд по ID.</returns>
        Dictionary<int, int> Send(int[] carPelriMex, int iduser, int timeoutMinutes, DeviceCommand cmd, string[] commandParameters, Action postSendAction = null);

        /// <summary>
        /// Проверить ответы сервера на все посланные команды из отправленного списка и вызвать Action.
        /// </summary>
        void CheckResponses();
    }
}
