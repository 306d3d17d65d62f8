// Stand-in for the reader of the exception messages that the storage helpers throw (SharedTools.GetExceptionString)
// and whose table is not in the code: it returns a placeholder made from the message's number, never the text itself.
internal static class SharedTools
{
    public static string GetExceptionString(int id)
    {
        return "s" + id;
    }
}
