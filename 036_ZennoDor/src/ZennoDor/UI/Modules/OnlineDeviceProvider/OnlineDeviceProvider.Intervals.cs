namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
  // the request periods the module's option sheet offers (in the build with the sheet, which the server sync's form
  // translates, also while the rest of the module class is out)
  public partial class OnlineDeviceProvider
  {
    internal static readonly int[] RefreshIntervals = { 0, 5, 10, 20, 30, 60, 120, 180, 300, 600, 1200, 1800, 3600 };
  }
}
