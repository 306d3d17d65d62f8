internal static partial class AppBootstrap
{
    /// <summary>
    /// The printing page settings the modules' print previews share (saved by each preview, kept in the desktop file by
    /// the main window).
    /// </summary>
    internal static byte[] PrintPageSettings;
}
