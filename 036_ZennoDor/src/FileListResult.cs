/*
 * Pairs a sequence of sync file items with the user's rights.
 */
using ZennoDor.UI.Classes;
using DataLoader;

internal sealed class FileListResult
{
    public System.Collections.Generic.IEnumerable<SyncFileItem> Files { get; set; }
    public UserRights Rights { get; set; }
}
