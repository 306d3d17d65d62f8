namespace DataLoader
{
    /// <summary>
    /// Progress of a file upload: sent of length bytes, with the last block's result (null before
    /// the first); returning false stops it.
    /// </summary>
    public delegate bool FileGetPutDelegate(RequestPutFile request, ResponsePutFile result, int sent, int length);
}
