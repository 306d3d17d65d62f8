namespace ServerProtocol.Universal.Version5
{
  using System.Collections.Generic;

  using Newtonsoft.Json;
  using ServerProtocol.Structure;

  /// <summary>
  /// Name comes from MivotixNameBase; this adds only the rights list under "rights".
  /// </summary>
  internal class UserRightsResponse : MivotixNameBase
  {
    /// <summary>
    /// Возвращает или задает права пользователя или групы.
    /// </summary>
    [JsonProperty(PropertyName = "rights")]
    public List<InheritedUserRight> UserRights
    {
      get;
      set;
    }
  }
}
