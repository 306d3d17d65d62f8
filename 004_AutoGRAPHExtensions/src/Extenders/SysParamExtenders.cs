namespace AutoGRAPH.Extensions.Extenders
{
  using System.Collections.Generic;
  using System.IO;

  using DBLayer;

  /// <summary>
  /// Reading of the stored system parameters (SystemParams).
  /// </summary>
  public static class SysParamExtenders
  {
    /// <summary>
    /// The parameter as a whole number; the default when it is not stored, not a number, or outside min..max.
    /// </summary>
    public static int GetAndValidate(this Dictionary<SysParamType, string> o, SysParamType key, int defaultValue = 0, int min = int.MinValue, int max = int.MaxValue)
    {
      return o.TryGetValue(key, out var s) && int.TryParse(s, out var n) && n >= min && n <= max ? n : defaultValue;
    }
  }

  public static partial class ExtendersWebPublic
  {
    /// <summary>
    /// The name a map file is shown by: its file name without folder and extension.
    /// </summary>
    public static string ConvertFileName(string fileName) => Path.GetFileNameWithoutExtension(fileName);
  }
}
