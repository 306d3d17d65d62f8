/*
 * Supplies vehicle subnodes from a remote service instead of the local database. Build returns an
 * empty placeholder. Combine requests /LinkedCar/SubNodes on options.Host with the token, the node
 * id and an optional image size, then flags each returned node as Remote. One HttpClientWrapper,
 * resolved from the container, is shared by all instances.
 */
using GarraTix;
using AutoGRAPH.Extensions;
using ZennoDor.Classes;
using DBLayer;
using DBLayer.Interfaces;
using DryIoc;
using Map.Extensions.Models;
using Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace Map.Extensions.Builders
{
  public class CarSubNodesRemoteBuilder : CarSubNodesBuilder
  {
    private static readonly HttpClientWrapper httpClient = Resolver.Resolve<HttpClientWrapper>(GlobalSettings.Container);
    private readonly VirtualTreeItemOptions options;
    private readonly int virtualTreeId;

    public CarSubNodesRemoteBuilder(IGlobalSettingsContainer settingsContainer, IUserInfo currentUser, int id, int idorg, SubNodesMode mode, int virtualTreeId, VirtualTreeItemOptions options)
      : base(settingsContainer, currentUser, id, idorg, mode)
    {
      this.options = options;
      this.virtualTreeId = virtualTreeId;
    }

    protected CarSubNodesRemoteBuilder(IUserInfo currentUser)
      : base(currentUser)
    {
    }

    /// <summary>
    /// Returns empty node and vehicle arrays, so nothing is built locally; the nodes come from
    /// Combine.
    /// </summary>
    public override async Task<CarSubNodes> Build(
      TimeZoneInfo TZInfo,
      IDataViewerFormatters dataViewerFormatters,
      bool isMobileApplication,
      bool withLastPosition = false)
    {
      return new CarSubNodes(new JNodeEx[0], new JCarNode[0], "-", dataViewerFormatters, TZInfo);
    }

    /// <summary>
    /// r and urlFactory are not read; the request depends only on options, ID and imageSize.
    /// </summary>
    public override async Task<JNodeEx[]> Combine(CarSubNodes r, IUrlFactory urlFactory, int? imageSize)
    {
      Dictionary<string, string> queryParams = new Dictionary<string, string>()
      {
        ["token"] = options.Token
      };
      HttpResponseMessage httpResponseMessage;
      // nodeId is sent only for positive pelrimex; otherwise no nodeId is sent.
      if (ID > 0)
        queryParams.Add("nodeId", ID.ToString());
      if (imageSize.HasValue)
        queryParams.Add("imageSize", imageSize.ToString());
      // Query pairs are joined as key=value with "&". For example, token abc, ID 12 and imageSize
      // 32 give "?token=abc&nodeId=12&imageSize=32".
      httpResponseMessage = await ((HttpClient) CarSubNodesRemoteBuilder.httpClient).GetAsync(string.Concat((object) options.Host, (object) "/LinkedCar/SubNodes?", (object) string.Join("&", queryParams.Select<KeyValuePair<string, string>, string>((Func<KeyValuePair<string, string>, string>) (p => p.Key + "=" + p.Value)))));
      JNodeEx[] jnodeExArray;
      // A non-success status yields an empty array rather than an exception.
      if (!httpResponseMessage.IsSuccessStatusCode)
      {
        jnodeExArray = new JNodeEx[0];
      }
      else
      {
        // Every deserialized node is flagged Remote before the array is returned.
        jnodeExArray = (await httpResponseMessage.Content.ReadAsStringAsync()).FromJson<JNodeEx[]>();
        foreach (JNodeEx jnodeEx in jnodeExArray)
          jnodeEx.Remote = true;
      }
      return jnodeExArray;
    }
  }
}
