namespace ServerProtocol
{
    /// <summary>
    /// Camera selector for a photo request. The member values are its integer codes.
    /// </summary>
    public enum CameraType
    {
        Remote = 0,

        Local = 1,

        // 036's photo loader: the device's own photos ("Device info") and those sent over GSM
        CameraNormal = Local,
        CameraSlow = Remote,
    }
}
