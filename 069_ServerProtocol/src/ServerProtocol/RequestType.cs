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
        // the names 012's loading tasks use: the headers first (sizes compared on the client), the files with their data
        Default = HeaderOnly,
        Forced = HeaderWithData,
        CreateTime = HeaderWithData,
        ByDevice = HeaderWithData,
        // 004's server data reader: the device's history files with their data
        History = HeaderWithData,
    
        // 012's selected files' task: the files the user picked, with their data
        NotSet = HeaderWithData,
    }
}
