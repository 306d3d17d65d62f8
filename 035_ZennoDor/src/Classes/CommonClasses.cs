namespace ZennoDor.Classes
{
  public enum FormViewMode
  {
    Short,
    Full,
    Simple = Short,
    Detailed = Full,
    // the names 036's caption editor (Default, Extended) and translator (Short or Brief, the parameters shown) give the same two views
    Default = Short,
    Brief = Full,
    Extended = Full
  }

  public static class MetadataNames
  {
    /// <summary>
    /// These values are used as lookup keys, so changing them breaks matching by name.
    /// </summary>
    public const string GPOLY_PARAM_EXTERIOR = "EXTERIOR";
    public const string METADATA_SETTINGS = "Settings";
    public const string METADATA_ID = "ID";
  }

  /// <summary>
  /// Maps a module file name given relative to something into a full name.
  /// </summary>
  public delegate string ModuleFileNameFormatterDelegate(string relativeFileName);
}
