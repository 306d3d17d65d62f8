/*
 * Read-only static file names, a five-entry table of image file names, and integer constants from
 * one to five.
 */
namespace ZennoDor.UI.Classes.AutoUpdater
{
    public class UpdaterConsts
    {
        internal static readonly string UpdateUrl = "AutoUpdate.exe";
        internal static readonly string ManifestFileName = "ValidFilesExtensions.txt";
        internal static readonly string InstallFolder = @"AutoUpdate.xml";
        /// <summary>
        /// The field is readonly, so the array reference cannot change, but its elements can still
        /// be reassigned at run time.
        /// </summary>
        internal static readonly string[] ArgumentNames = new string[] { "Unknown.gif", "NotExists.gif", "CompareTo.gif", "Added.gif", "Removed.gif" };
        internal const int SlotFive = 5;
        internal const int SlotFour = 4;
        internal const int SlotThree = 3;
        internal const int SlotTwo = 2;
        internal const int SlotOne = 1;
    }
}
