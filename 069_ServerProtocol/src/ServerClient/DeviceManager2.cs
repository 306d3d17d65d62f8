/*
 * Sends device commands and queries their status through one ServerAdapter, turning each caller
 * input into a request object first. The single SendCommand wraps one request in a one-element
 * array and takes the first reply, while collection overloads map their items lazily with Select
 * and return whole lists. CheckCommandStatus overloads build DeviceCommandStatus objects and hand
 * them to RequestCommandStatus. The optional ManualResetEventSlim goes through unchanged to
 * RequestList or RequestCommandStatus, and the adapter is fixed at construction and must not be
 * null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ServerProtocol.Universal;

namespace ServerClient
{
    // ReSharper disable once InconsistentNaming
    partial class DeviceManager2 : IDeviceManager
    {
        #region Consts

        // ReSharper disable InconsistentNaming
        internal const string DevicesPathPrefix = "/devices/";
        /// <summary>
        /// Target of both SendCommand overloads.
        /// </summary>
        const string Path_SendCommand = "/devices/add/commandrequest";
        const string Path_CheckCommandStatus = "/devices/get/commandrequeststatus";
        // ReSharper restore InconsistentNaming

        #endregion

        private readonly ServerAdapter _manager;
        ///////////////////////////////////////////////////////////////////////
        public DeviceManager2(ServerAdapter srvManager)
        {
            ServerAdapter manager = srvManager;
            // The check is on the parameter, but the local copy is what gets stored; both hold the
            // same reference.
            if (srvManager == null)
                throw new ArgumentNullException(Messages.GetString2(987));

            _manager = manager;
        }
        ///////////////////////////////////////////////////////////////////////
        public DeviceCommandResponse SendCommand(IDeviceCommandRequest request,
            ManualResetEventSlim resetEvent)
        {
            // First() throws InvalidOperationException if the server returns an empty list, so
            // this overload expects at least one reply.
            return _manager
                .RequestList<DeviceCommandsRequest, DeviceCommandResponse>(Path_SendCommand, new[] { new DeviceCommandsRequest(request) }, false, resetEvent).First();
        }
        ///////////////////////////////////////////////////////////////////////
        public List<DeviceCommandResponse> SendCommand(IEnumerable<IDeviceCommandRequest> requests,
            ManualResetEventSlim resetEvent = null)
        {
            // Each request is wrapped only when RequestList enumerates the sequence; a null
            // requests argument makes Select throw ArgumentNullException.
            return _manager.RequestList<DeviceCommandsRequest, DeviceCommandResponse>(Path_SendCommand,
                requests.Select(e => new DeviceCommandsRequest(e)), false, resetEvent);
        }
        ///////////////////////////////////////////////////////////////////////
        public DeviceCommandStatusResponse CheckCommandStatus(int serialNumber, int queryId,
            ManualResetEventSlim resetEvent)
        {
            // Builds the status query straight from serial number and query id, without a
            // DeviceCommandStatusRequest.
            return RequestCommandStatus(new DeviceCommandStatus(serialNumber, queryId), resetEvent);
        }
        ///////////////////////////////////////////////////////////////////////
        public DeviceCommandStatusResponse CheckCommandStatus(int serialNumber,
            ICollection<int> queryId, ManualResetEventSlim resetEvent)
        {
            // ToArray copies the ids, so later changes to the caller's collection do not reach the
            // request; the call then goes through the DeviceCommandStatusRequest overload.
            return CheckCommandStatus(
                new DeviceCommandStatusRequest(serialNumber, queryId.ToArray()), resetEvent);
        }
        ///////////////////////////////////////////////////////////////////////
        public DeviceCommandStatusResponse CheckCommandStatus(
            DeviceCommandResponse deviceCommandResponse, ManualResetEventSlim resetEvent)
        {
            // Serial number and query id come from a DeviceCommandResponse, such as the one
            // SendCommand returns.
            return RequestCommandStatus(
                new DeviceCommandStatus(deviceCommandResponse.SerialNumber, deviceCommandResponse.QueryId), resetEvent);
        }
        ///////////////////////////////////////////////////////////////////////
        public List<DeviceCommandStatusResponse> CheckCommandStatus(IEnumerable<DeviceCommandResponse> deviceCommandResponses,
            ManualResetEventSlim resetEvent = null)
        {
            return RequestCommandStatus(deviceCommandResponses.Select(e =>
                    new DeviceCommandStatus(e.SerialNumber, e.QueryId)),
                resetEvent);
        }
        ///////////////////////////////////////////////////////////////////////
        public DeviceCommandStatusResponse CheckCommandStatus(DeviceCommandStatusRequest statusRequest,
            ManualResetEventSlim resetEvent)
        {
            // The whole DeviceCommandStatusRequest, with its query id array, is handed to the
            // DeviceCommandStatus constructor as one object.
            var requestObj = new DeviceCommandStatus(statusRequest);
            return RequestCommandStatus(requestObj, resetEvent);
        }
        ///////////////////////////////////////////////////////////////////////
        public List<DeviceCommandStatusResponse> CheckCommandStatus(IEnumerable<DeviceCommandStatusRequest> statusRequests,
            ManualResetEventSlim resetEvent = null)
        {
            // Nothing is converted until RequestCommandStatus enumerates this sequence.
            var requestCollection = statusRequests.Select(
                e => new DeviceCommandStatus(e));

            return RequestCommandStatus(requestCollection, resetEvent);
        }
    }
}
