namespace ServerProtocol.Universal
{
    /// <summary>
    /// Класс для работы с командами для устройств.
    /// </summary>
    public interface IDeviceManager
    {
        /// <summary>
        /// Посылает Команду.
        /// </summary>
        DeviceCommandResponse SendCommand(IDeviceCommandRequest request, System.Threading.ManualResetEventSlim resetEvent = null);

        /// <summary>
        /// Посылает Команду.
        /// </summary>
        System.Collections.Generic.List<DeviceCommandResponse> SendCommand(System.Collections.Generic.IEnumerable<IDeviceCommandRequest> requests, System.Threading.ManualResetEventSlim resetEvent = null);

        /// <summary>
        /// Проверяет статус Команды.
        /// </summary>
        DeviceCommandStatusResponse CheckCommandStatus(int serialNumber, int queryId, System.Threading.ManualResetEventSlim resetEvent = null);
        /// <summary>
        /// Проверяет статус Команд.
        /// </summary>
        DeviceCommandStatusResponse CheckCommandStatus(int serialNumber, System.Collections.Generic.ICollection<int> queryId, System.Threading.ManualResetEventSlim resetEvent = null);
        /// <summary>
        /// Проверяет статус Команды.
        /// </summary>
        DeviceCommandStatusResponse CheckCommandStatus(DeviceCommandResponse deviceCommandResponse, System.Threading.ManualResetEventSlim resetEvent = null);
        /// <summary>
        /// Проверяет статус Команд.
        /// </summary>
        System.Collections.Generic.List<DeviceCommandStatusResponse> CheckCommandStatus(System.Collections.Generic.IEnumerable<DeviceCommandResponse> deviceCommandResponses, System.Threading.ManualResetEventSlim resetEvent = null);
        /// <summary>
        /// Проверяет статус Команды.
        /// </summary>
        DeviceCommandStatusResponse CheckCommandStatus(DeviceCommandStatusRequest statusRequest, System.Threading.ManualResetEventSlim resetEvent = null);
        /// <summary>
        /// Проверяет статус Команд.
        /// </summary>
        System.Collections.Generic.List<DeviceCommandStatusResponse> CheckCommandStatus(System.Collections.Generic.IEnumerable<DeviceCommandStatusRequest> statusRequests, System.Threading.ManualResetEventSlim resetEvent = null);
    }
}
