namespace AutoGRAPH.Extensions.Extenders
{
  using ZennoDor;
  using ZennoDor.Classes;

  /// <summary>
  /// A geofence's style as the track colouring reads it (ColoringSettingsConverter): its fill colour as ARGB.
  /// </summary>
  public class CurrentGFStyle
  {
    public int FillColor { get; }

    public CurrentGFStyle(int fillColor) { this.FillColor = fillColor; }
  }

  public static class GeoFenceStyleExtenders
  {
    /// <summary>
    /// The geofence's current style, its own or its groups' (ElementNode.GetGeoFenceStyle); null when the settings are
    /// not a scheme's or no style is set.
    /// </summary>
    public static CurrentGFStyle GetCurrentGFStyle(this ElementNode node, IGlobalSettings settings)
    {
      var style = settings is GlobalSettings gs ? node.GetGeoFenceStyle(gs) : null;
      return style == null ? null : new CurrentGFStyle(style.FillColor.ToArgb());
    }
  }
}
