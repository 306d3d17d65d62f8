// The geofence layer's members its code and the map view call, which no file holds: the pending edit applied while
// the editor is locked (TryExecuteCommand), and the geofences shown (the view's show command).
internal partial class CarSettings
{
    private bool HasPendingChanges() => EditState.HasChanges();

    private void ApplyPendingChanges() => CommitEditSilent(false);

    /// <summary>Shows the geofences (the layer is made visible and drawn again).</summary>
    internal void ShowGeofences(bool notify)
    {
        IsVisible = true;
        if (Selection != null && notify)
        {
            Selection();
        }
    }
}
