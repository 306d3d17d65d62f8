namespace DataLoader
{
    /// <summary>
    /// Progress of one file's transfer: received of total bytes; returning false stops it.
    /// </summary>
    public delegate bool FileProgressDelegate(string fileName, int serial, int received, int total, object tag);
}
