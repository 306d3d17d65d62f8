
/*
 * Converts the server's textual result codes into ServerFlags values.
 */
namespace DataLoader
{
  static class DataLoader5Extenders
  {
    /// <summary>
    /// Matching is exact and case-sensitive. Null, "ok" and any unlisted string all return
    /// default(ServerFlags). "file_access_denied" and "file_too_small" share flags with
    /// "access_denied" and "too_small".
    /// </summary>
    internal static ServerFlags ToServerFlags(this string result)
    {
      if (result == "ok") return default(ServerFlags);
      if (result == "disabled") return ServerFlags.DeviceDisabledByBilling;
      if (result == "access_denied") return ServerFlags.NotAllowed;
      if (result == "too_small") return ServerFlags.UnableProcessRequest;
      if (result == "no_files") return ServerFlags.V5_NoFiles;
      if (result == "no_data") return ServerFlags.V5_NoData;
      if (result == "file_access_denied") return ServerFlags.NotAllowed;
      if (result == "file_too_small") return ServerFlags.UnableProcessRequest;
      if (result == "file_not_readed") return ServerFlags.V5_CantRead;
      return default(ServerFlags);
    }
  }
}
