namespace ZennoDor.UI
{
    /// <summary>
    /// A shell that raises its settings events when the program applies or saves settings
    /// (036's ShellProvider; the counterpart of GarraTix.UI.ISettingsEventNotifier).
    /// </summary>
    public interface ISettingsEventRaiser
    {
        void RaiseSettingsApplied();

        void RaiseSettingsSaved();
    }
}
