/*
 * Reads and stores server information for a scheme, keyed by the scheme's GUID.
 */
using System;

namespace ZennoDor.SchemeStorage.ServerInfoProvider
{
  public interface IServerInfoProvider
  {
    DataLoader.ServerInfo GetServerInfo(Guid schemeId);
    void SetServerInfo(Guid schemeId, DataLoader.ServerInfo serverInfo);
  }
}
