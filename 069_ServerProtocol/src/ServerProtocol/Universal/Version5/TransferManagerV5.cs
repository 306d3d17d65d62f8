/*
 * Reads and changes transfer-server records through the server adapter, with one endpoint per
 * operation under the server path. The list query goes through GetObject with no request object.
 * Every other call wraps its input in a request type and goes through GetServersObjects, which
 * uses ServerCollection envelopes for both requests and results. Single-server methods send a
 * one-element array and return the first result. Every call passes likeBson as false and no reset
 * event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ServerProtocol.Universal.DataLoaders;

namespace ServerProtocol.Universal.Version5
{
  /// <summary>
  /// Менеджер работы с серверами передачи для 5-й версии
  /// </summary>
  internal class TransferManagerV5 : ITransferManager
  {
    #region Server structure

    /// <summary>
    /// Shared prefix of the six endpoint constants below; for example, the list endpoint resolves
    /// to "/server/get/transferserverlist". It is internal, so other types in the assembly can
    /// build paths from it.
    /// </summary>
    internal const string SuffixServerBase = "/server/";

    private const string SuffixServerGetList = SuffixServerBase + "get/transferserverlist";

    private const string SuffixServerGetSettings = SuffixServerBase + "get/transferserversettings";

    private const string SuffixServerGetDevices = SuffixServerBase + "get/transferserverdevices";

    private const string SuffixServerSetSettings = SuffixServerBase + "set/transferserversettings";

    private const string SuffixServerSetDevices = SuffixServerBase + "set/transferserverdevices";

    private const string SuffixServerAdd = SuffixServerBase + "add/transferserver";

    private readonly ServerClient.ServerAdapter _dataLoader;

    /// <inheritdoc />
    public TransferManagerV5(ServerClient.ServerAdapter dataLoader)
    {
      _dataLoader = dataLoader;
    }

    /// <inheritdoc />
    public List<TransferServerInfo> GetTransferServers()
    {
      // The list query needs no request object, so TRequest is object and null is passed as the
      // request. The servers are read from the collection's Objects.
      ServerCollection<TransferServerInfo> result =
        _dataLoader.GetObject<object, ServerCollection<TransferServerInfo>>(  SuffixServerGetList,
                                                                              null);
      return result.Objects;
    }

    /// <inheritdoc />
    public TransferServerSettingsResponse GetTransferServerSettings(int serverId)
    {
      // The id is wrapped in TransferServerId because GetServersObjects needs a typed request
      // element to put in its ServerCollection.
      TransferServerId requestObj = new TransferServerId
                                    {
                                      Id = serverId
                                    };
      List<TransferServerSettingsResponse> result =
        GetServersObjects<TransferServerId, TransferServerSettingsResponse>(
          SuffixServerGetSettings,
          new[] { requestObj },
          false,
          null);
      // First throws InvalidOperationException if the reply holds no results. The same holds for
      // every single-server method in this class.
      return result.First();
    }
    
    /// <inheritdoc />
    public List<TransferServerSettingsResponse> GetTransferServerSettings(IEnumerable<int> serverPelrimex)
    {
      // Lazy projection: serverPelrimex is enumerated only when the loader builds the request.
      IEnumerable<TransferServerId> requests = serverPelrimex.Select( id=> new TransferServerId(){ Id = id}); 
      // The adapter's list is returned as is rather than through First, so an empty reply does not
      // raise InvalidOperationException here.
      return
        GetServersObjects<TransferServerId, TransferServerSettingsResponse>(
          SuffixServerGetSettings,
          requests,
          false,
          null);
    }
    
    /// <inheritdoc />
    public TransferDevicesResponse GetTransferDevices(int serverId)
    {
      // Uses the same single-id wrapping as GetTransferServerSettings, but calls the devices
      // endpoint and reads the reply as TransferDevicesResponse.
      TransferServerId requestObj = new TransferServerId
                                    {
                                      Id = serverId
                                    };
      List<TransferDevicesResponse> result =
        GetServersObjects<TransferServerId, TransferDevicesResponse>(
          SuffixServerGetDevices,
          new[] { requestObj },
          false,
          null);
      return result.First();
    }

    /// <inheritdoc />
    public TransferServerResult SetTransferServerSettings(int serverId, ITransferServerSettings settings)
    {
      // Checked early because ServerClient.TransferServerSettingsWithId reads the settings when it is built.
      if ( settings == null ) throw new ArgumentNullException(nameof(settings));
      // The id and the settings are combined into one request object, so the endpoint receives
      // both in a single element.
      ServerClient.TransferServerSettingsWithId serverSettings = new ServerClient.TransferServerSettingsWithId(serverId, settings);
      List<TransferServerResult> result = GetServersObjects<ServerClient.TransferServerSettingsWithId, TransferServerResult>(
                                                                                          SuffixServerSetSettings,
                                                                                          new[] { serverSettings },
                                                                                          false,
                                                                                          null);
      return result.First();
    }
    
    /// <inheritdoc />
    public TransferServerResult SetTransferServerDevices(int serverId, IEnumerable<int> devices)
    {
      // devices is not checked for null here; how it is handled is left to ServerClient.TransferDevicesWithId.
      ServerClient.TransferDevicesWithId request = new ServerClient.TransferDevicesWithId(serverId, devices);
      // Follows the same pattern as the settings update: the id and the device list travel
      // together as one element and are answered by one TransferServerResult.
      List<TransferServerResult> result = GetServersObjects<ServerClient.TransferDevicesWithId, TransferServerResult>(
                                                                                          SuffixServerSetDevices,
                                                                                          new[] { request },
                                                                                          false,
                                                                                          null);
      return result.First();
    }

    /// <inheritdoc />
    public TransferServerResult AddTransferServer(TransferServerSettings settings)
    {
      // A new TransferServerSettings is built from the caller's settings through its constructor,
      // and that instance is what gets sent.
      TransferServerSettings serverSettings = new TransferServerSettings(settings);
      List<TransferServerResult> result = GetServersObjects<TransferServerSettings, TransferServerResult>(
                                                                                          SuffixServerAdd,
                                                                                          new[]{ serverSettings },
                                                                                          false,
                                                                                          null);
      return result.First();
    }
    
    #endregion
    
    /// <summary>
    /// Fixes the adapter's envelope types to ServerCollection of the request and result types, so
    /// callers supply only the element types. suffix, requests, likeBson and resetEvent are passed
    /// on unchanged.
    /// </summary>
    internal List<TResult> GetServersObjects<TRequest, TResult>( string suffix, 
                                                                 IEnumerable<TRequest> requests,
                                                                 bool likeBson,
                                                                 ManualResetEventSlim resetEvent)
    {
      return _dataLoader.GetObjectsBase<ServerCollection<TRequest>, ServerCollection<TResult>, TRequest, TResult>( suffix,
                                                                                                                  requests,
                                                                                                                  likeBson,
                                                                                                                  resetEvent);
    }
  }
}
