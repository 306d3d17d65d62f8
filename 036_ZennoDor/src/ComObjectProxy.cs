internal class ComObjectProxy : ComBridgeBase
{
    /// <summary>
    /// Always returns 0, whatever the argument.
    /// </summary>
    public int GetStatusCode(bool e)
    {
        return 0;
    }
}
