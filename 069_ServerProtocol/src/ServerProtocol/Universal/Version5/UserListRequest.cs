namespace ServerProtocol.Universal.Version5
{
  using Newtonsoft.Json;
  using ServerProtocol.Structure;

  /// <summary>
  /// Empty filters are left out of the JSON: a null Name or FilterType and a false Recursively are
  /// ignored by DefaultValueHandling.
  /// </summary>
  internal class UserListRequest : IMivotixName
  {
    /// <summary>
    /// Возвращает или задает имя пользователя или групы.
    /// </summary>
    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
    public string Name
    {
      get;
      set;
    }

    /// <summary>
    /// Возвращает или задает тип возвращаемых объектов.
    /// </summary>
    [JsonProperty("filter_type", DefaultValueHandling = DefaultValueHandling.Ignore)]
    public ObjectType? FilterType
    {
      get;
      set;
    }

    /// <summary>
    /// Возвращает или задает, возвращать ли для групы пользователей, принадлежащие ей,
    /// рекурсивно.
    /// </summary>
    [JsonProperty(PropertyName = "recursive", DefaultValueHandling = DefaultValueHandling.Ignore)]
    public bool Recursively
    {
      get;
      set;
    }

    /// <summary>
    /// Создает новый экземпляр класса
    /// <see cref="UserListRequest"/>.
    /// </summary>
    public UserListRequest()
    {
      // These equal the defaults, so a new request serializes as an empty object.
      this.Name = null;
      this.FilterType = null;
      this.Recursively = false;
    }
  }
}
