namespace ZennoDor.Modules.OfflineDeviceProvider
{
  /// <summary>
  /// DontDelete is 0, which is the default.
  /// </summary>
  public enum DeletingMode
  {
    DontDelete,
    Offer,
    WithoutOffer,
    // what 036's offline provider sheet offers for the device's data once read: remove it from the data base, move it
    // to the backup, or keep it from being removed
    REMOVE_FROM_DATABASE,
    MOVE_TO_BACKUP,
    FORBID_REMOVE
  }
}
