namespace ZennoDor.UI.SchemesSynchronization
{
    /// <summary>
    /// The messages of the exceptions the scheme items' readers throw (their resource table is not in the code: each
    /// message is its key)
    /// </summary>
    internal static class ExceptionsMessages
    {
        internal static string DataIsCorrupted => nameof(DataIsCorrupted);
    }
}
