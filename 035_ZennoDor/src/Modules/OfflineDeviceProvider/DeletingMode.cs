namespace ZennoDor.Modules.OfflineDeviceProvider
{
  /// <summary>
  /// DontDelete is 0, which is the default.
  /// </summary>
  public enum DeletingMode
  {
    DontDelete,
    Offer,
    WithoutOffer
  }
}
