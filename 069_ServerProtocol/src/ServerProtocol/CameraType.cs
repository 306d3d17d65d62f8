namespace ServerProtocol
{
    /// <summary>
    /// Camera selector for a photo request. The member values are its integer codes.
    /// </summary>
    public enum CameraType
    {
        Remote = 0,

        Local = 1,
    }
}
