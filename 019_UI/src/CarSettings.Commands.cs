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

// The geofences' export sent through the chat module (to the server's send queue), and the test whether a chat
// module can send now: the jobs the layer hands to the other modules' providers.
internal partial class CarSettings
{
    private sealed class FileSendingClosure
    {
        internal string[] Files;

        internal object SendFiles(GarraTix.IZennoDor shell)
        {
            (shell.module as GarraTix.UI.IChat)?.ExternalSendingFiles(Files);
            return null;
        }
    }

    private sealed class AbilityCheckClosure
    {
        internal bool CanSend;

        internal object CheckSendingAbility(GarraTix.IZennoDor shell)
        {
            CanSend = (shell.module as GarraTix.UI.IChat)?.CheckAbilitySending() ?? false;
            return null;
        }
    }

    /// <summary>The module tests the layer looks the chat modules up with.</summary>
    private sealed class FilterCache
    {
        internal static readonly FilterCache Instance = new FilterCache();

        internal bool IsChatModule(GarraTix.IAutoGRAPHModule module) => module is GarraTix.UI.IChat;

        internal bool IsAcceptedModule(GarraTix.IAutoGRAPHModule module) => module is GarraTix.UI.IChat;
    }
}
