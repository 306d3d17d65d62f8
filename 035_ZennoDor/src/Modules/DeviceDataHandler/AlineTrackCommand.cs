namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// Commands of the track alignment by a parameter (CalcPrmsSettings lists their names); no caller names one.
    /// </summary>
    public enum AlineTrackCommand
    {
    }

    /// <summary>
    /// The text that follows "Register " in the names of the register-action commands.
    /// </summary>
    internal static class ACMS
    {
        public static readonly string acmbdt = string.Empty;
    }
}
