namespace ZennoDor.UI
{
    /// <summary>
    /// How AppBootstrap.SaveCurrentScheme writes the current scheme: Save asks before overwriting a stored scheme,
    /// SaveAndChangeGUID stores it as a new scheme; the others save it as it is.
    /// </summary>
    public enum SchemeSaveMode
    {
        None,
        Normal,
        Auto,
        Save,
        SaveAndChangeGUID,
    }
}
