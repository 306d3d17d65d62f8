namespace AutoGRAPHChat
{
    /// <summary>
    /// What went wrong in the chat, as reported by ErrorEventArgs.
    /// </summary>
    public enum ErrorType
    {
        NoServerSettings,
        NoLoginPas,
        DataCannotGet,
        XMLCannotSerialize,
        XMLFormatInvalid,
        CannotReadFile,
        CannotSaveFile,
        CannotDeleteFileOnServer,
    }
}
