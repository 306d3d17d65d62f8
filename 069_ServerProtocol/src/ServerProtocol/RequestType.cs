namespace ServerProtocol
{
    /// <summary>
    /// HeaderOnly returns file metadata without bodies, and HeaderWithData also returns the
    /// content.
    /// </summary>
    public enum RequestType
    {
        HeaderOnly,
        HeaderWithData,
    }
}
