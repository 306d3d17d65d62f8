using GarraTix.UI;
using DataLoader;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;


namespace AlnoVik.UI
{
    public partial class UserManagerServer : UserControl
    {
        private sealed partial class FileImportContext
        {
            /// <summary>
            /// Writes the files retrieved from the server below the selected folder
            /// </summary>
            internal async void SaveFiles(Task<IEnumerable<GetFileItem>> task)
            {
                if (task.IsFaulted)
                {
                    progressPopup.Hide();
                    // A faulted task wraps its error in an AggregateException, so the inner
                    // exception's message is shown when there is one.
                    owner.shellProvider.ShowPopup(owner.StrInvalidResponse, (task.Exception?.InnerException ?? task.Exception).Message, false);
                    return;
                }

                try
                {
                    foreach (var file in task.Result)
                    {
                        var remote = file.FileName;
                        // The prefix match ignores case; a name without the prefix is appended
                        // whole below the selected folder.
                        if (remote.StartsWith(parentPath, StringComparison.CurrentCultureIgnoreCase))
                            remote = remote.Substring(parentPath.Length);
                        var target = selectedFolder + remote;
                        // Entries whose resolved path leaves the selected folder, for example
                        // through ".." segments, are skipped without any message.
                        if (!IsInsideFolder(selectedFolder, target))
                            continue;

                        var tdir = Path.GetDirectoryName(target);
                        if (!Directory.Exists(tdir))
                            Directory.CreateDirectory(tdir);

                        await file.Data.WriteAsync(target, null, true);
                    }
                }
                catch (Exception ex)
                {
                    owner.shellProvider.ShowPopup(owner.StrInvalidResponse, ex.InnerException?.Message ?? ex.Message, false);
                }
                finally
                {
                    progressPopup.Hide(); // ensure that we close the popup as soon as files are written (or an error occurs)
                }
            }

            private static bool IsInsideFolder(string baseFolder, string path)
            {
                var root = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
                // The trailing separator stops a sibling such as "C:\ab" from matching the root
                // "C:\a".
                if (!root.EndsWith(Path.DirectorySeparatorChar) && !root.EndsWith(Path.AltDirectorySeparatorChar))
                    root += Path.DirectorySeparatorChar;
                // GetFullPath resolves "." and ".." before the prefix check, so the comparison is
                // made on the final location.
                var full = Path.GetFullPath(path);
                return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
        }

#if USERMANAGER_TWIN // a twin of UserManagerServer.FileHandlers.cs GetChildItems, which is built (one copy is built)
        /// <summary>
        /// Yields only files, depth first. Folders are descended into but never returned. The
        /// parent links must form a tree, because a cycle would recurse without end.
        /// </summary>
        private IEnumerable<UserFileItem> GetChildItems(IEnumerable<UserFileItem> userFileItems, Guid parent)
        {
            var filter = new ParentIdFilter { ParentId = parent };
            foreach (var x in userFileItems.Where(filter.IsChildOfId))
            {
                if (x.Type == UserFileItem.FileType.File)
                {
                    yield return x;
                    continue;
                }

                // Each level scans the whole list again.
                foreach (var child in GetChildItems(userFileItems, x.ID))
                    yield return child;
            }
        }
#endif
    }
}
