/// <summary>
/// How AppBootstrap opens or reloads a scheme (callers name it in the global namespace: global::LoadMode).
/// </summary>
public enum LoadMode
{
    Default,
    Normal,
    Reload,
    Silent,
    Forced,
    ForceSourceLoad,
    LastCopy,
    LoadCurrentCopyOnly,
    Layout,
    RestorePreviousScheme,
    Server,
    ShowDialogIfNotOpen,
    Synchronization,
}
