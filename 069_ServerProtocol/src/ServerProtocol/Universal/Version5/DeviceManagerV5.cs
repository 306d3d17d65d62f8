/*
 * Sends command requests to devices and polls their status through the server adapter, using two
 * endpoints under the devices path. Each SendCommand overload wraps the caller's requests in
 * DeviceManaging.DeviceCommandRequest and posts them to the command endpoint. Every
 * CheckCommandStatus overload converts its input to ServerClient.DeviceCommandStatus and ends in
 * the protected list overload, which is the only place that calls the status endpoint. Single-item
 * overloads send a one-element sequence and return the first element of the reply. The adapter is
 * fixed at construction and shared by all calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ServerProtocol.Universal.DataLoaders;
using ServerProtocol.Universal.Version5.DeviceManaging;

namespace ServerProtocol.Universal.Version5
{
  /// <summary>
  /// Менеджер для работы с устройствами для 5-й версии
  /// </summary>
  internal class DeviceManagerV5 : IDeviceManager
  {
    #region Work with devices

    /// <summary>
    /// Prefix for both endpoints, joined at compile time, so the command endpoint is
    /// "/devices/add/commandrequest" and the status endpoint is
    /// "/devices/get/commandrequeststatus".
    /// </summary>
    internal const string SuffixDevicesBase = "/devices/";

    private const string SuffixSchemeSendCommand = SuffixDevicesBase + "add/commandrequest";

    private const string SuffixSchemeCheckCommandStatus = SuffixDevicesBase + "get/commandrequeststatus";

    private readonly ServerClient.ServerAdapter _dataLoader;

    /// <inheritdoc />
    public DeviceManagerV5(ServerClient.ServerAdapter dataLoader)
    {
      // Null is rejected here, so a missing adapter fails at construction rather than on the first
      // request.
      _dataLoader = dataLoader ?? throw new ArgumentNullException(nameof(dataLoader));
    }

    /// <inheritdoc />
    public DeviceCommandResponse SendCommand(IDeviceCommandRequest request, ManualResetEventSlim resetEvent)
    {
      // The single request is sent as a one-element array. The third argument is false here and in
      // every adapter call in this class, and resetEvent is passed through unchanged.
      List<DeviceCommandResponse> result = _dataLoader.GetDevicesObjects<DeviceManaging.DeviceCommandRequest, DeviceCommandResponse>(
                                                                      SuffixSchemeSendCommand,
                                                                      new[] { new DeviceManaging.DeviceCommandRequest(request) },
                                                                      false,
                                                                      resetEvent);
      // First throws InvalidOperationException when the adapter returns an empty list, so an empty
      // reply surfaces as an exception rather than as null.
      return result.First();
    }

    /// <inheritdoc />
    public List<DeviceCommandResponse> SendCommand( IEnumerable<IDeviceCommandRequest> requests,
                                                    ManualResetEventSlim resetEvent = null )
    {
      // Select is lazy: requests is enumerated only when the adapter reads the sequence, and each
      // element is wrapped again on every enumeration. resetEvent defaults to null in this
      // overload.
      return _dataLoader.GetDevicesObjects<DeviceManaging.DeviceCommandRequest, DeviceCommandResponse>(
                                                                      SuffixSchemeSendCommand,
                                                                      requests.Select( r=> new DeviceManaging.DeviceCommandRequest(r) ),
                                                                      false,
                                                                      resetEvent);
    }

    /// <inheritdoc />
    public DeviceCommandStatusResponse CheckCommandStatus(  int serialNumber,
                                                            int queryId,
                                                            ManualResetEventSlim resetEvent)
    {
      return CheckCommandStatus( new ServerClient.DeviceCommandStatus(serialNumber, queryId),
                                 resetEvent);
    }

    /// <inheritdoc />
    public DeviceCommandStatusResponse CheckCommandStatus(  int serialNumber,
                                                            ICollection<int> queryId,
                                                            ManualResetEventSlim resetEvent )
    {
      // The ids are copied into an array first. This call resolves to the
      // DeviceCommandStatusRequest overload, which then converts the request to
      // ServerClient.DeviceCommandStatus.
      return CheckCommandStatus( new DeviceCommandStatusRequest(serialNumber, queryId.ToArray()),
                                 resetEvent);
    }

    /// <inheritdoc />
    public DeviceCommandStatusResponse CheckCommandStatus(  DeviceCommandResponse deviceCommandResponse,
                                                            ManualResetEventSlim resetEvent )
    {
      // Reuses the serial number and query id from a DeviceCommandResponse, the type SendCommand
      // returns, so a caller can poll a command directly from its send result.
      return CheckCommandStatus( new ServerClient.DeviceCommandStatus(deviceCommandResponse.SerialNumber,
                                                  deviceCommandResponse.QueryId),
                                 resetEvent);
    }

    /// <inheritdoc />
    public List<DeviceCommandStatusResponse> CheckCommandStatus( IEnumerable<DeviceCommandResponse> deviceCommandResponses,
                                                                 ManualResetEventSlim resetEvent = null )
    {
      return CheckCommandStatus(  deviceCommandResponses.Select( r=> new ServerClient.DeviceCommandStatus( r.SerialNumber, r.QueryId ) ),
                                  resetEvent);
    }

    /// <inheritdoc />
    public DeviceCommandStatusResponse CheckCommandStatus( DeviceCommandStatusRequest statusRequest,
                                                           ManualResetEventSlim resetEvent)
    {
      ServerClient.DeviceCommandStatus request = new ServerClient.DeviceCommandStatus(statusRequest);
      return CheckCommandStatus(request, resetEvent);
    }

    /// <inheritdoc />
    public List<DeviceCommandStatusResponse> CheckCommandStatus( IEnumerable<DeviceCommandStatusRequest> statusRequests,
                                                                 ManualResetEventSlim resetEvent = null)
    {
      IEnumerable<ServerClient.DeviceCommandStatus> requests = statusRequests.Select( r=> new ServerClient.DeviceCommandStatus(r) );
      return CheckCommandStatus(requests, resetEvent);
    }

    /// <summary>
    /// Проверяет состояние команды
    /// </summary>
    /// <param name="request"> Информация о команде</param>
    /// <param name="resetEvent"> Для асинхронного выполнения</param>
    /// <returns> Результат выполнения команды</returns>
    protected DeviceCommandStatusResponse CheckCommandStatus(   ServerClient.DeviceCommandStatus request,
                                                                ManualResetEventSlim resetEvent)
    {
      // Wraps the request in a one-element array and routes it through the list overload, so
      // single and batch checks share the same endpoint call.
      return CheckCommandStatus(new[] { request }, resetEvent).First();
    }

    /// <summary>
    /// Проверяет состояние команд
    /// </summary>
    /// <param name="requests"> Информация о командах</param>
    /// <param name="resetEvent"> Для асинхронного выполнения</param>
    /// <returns> Результат выполнения команд</returns>
    protected List<DeviceCommandStatusResponse> CheckCommandStatus( IEnumerable<ServerClient.DeviceCommandStatus> requests,
                                                                    ManualResetEventSlim resetEvent)
    {
      return
        _dataLoader.GetDevicesObjects<ServerClient.DeviceCommandStatus, DeviceCommandStatusResponse>(
          SuffixSchemeCheckCommandStatus,
          requests,
          false,
          resetEvent);
    }

    #endregion
  }
}
