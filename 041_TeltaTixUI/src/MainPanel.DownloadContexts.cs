/*
 * Small helper objects hold MainPanel state for download and UI callbacks, each keeping a back
 * reference to its owning panel. A file batch writes its files into the panel's data folder and
 * then reloads every matching file there, so CopyFiles must run before ResolveFile. The download
 * waiter hands a finished download task to the panel. The progress context pushes one value to the
 * progress bar. The file-name context fills and shows the PIN dialog. The download context reloads
 * the folder while naming a specific file.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarraTix.UI;

namespace TeltaTix.UI
{
    public partial class MainPanel : ModuleControl
    {
        private sealed partial class FileBatch
        {
            internal void CopyFiles()
            {
                // Path.GetFileName drops any directory part, so files land directly in DataFolder,
                // and a file with the same name is overwritten.
                foreach (var item in Files)
                    System.IO.File.WriteAllBytes(Path.Combine(Owner.DataFolder, Path.GetFileName(item.FileName)), item.Data);
            }

            internal DownloadOutcome ResolveFile(Task task)
            {
                // Rescans the whole folder, so files from earlier batches are reloaded as well.
                // The first batch file name, or null for an empty batch, is passed along.
                var processFiles = Directory.EnumerateFiles(Owner.DataFolder, MainPanel.SearchPattern).ToArray();
                return Owner.loadDDDFiles(processFiles, Files.Select(f => f.FileName).FirstOrDefault());
            }
        }

        private sealed class DownloadWaiter
        {
            public Task<Tacho.Downloader.DDDFileDownloadResult> DownloadTask;
            public MainPanel Owner;

            internal void Complete()
            {
                Owner.HandleDownloadResult(DownloadTask);
            }
        }

        private sealed class ProgressContext
        {
            public MainPanel Owner;
            public int Value;

            internal void Apply()
            {
                Owner.ProgressItem.EditValue = Value;
            }
        }

        private sealed class FileNameContext
        {
            public MainPanel Owner;
            public string HeaderText;
            public string FooterText;
            public string CardNumber;
            public DateTime IssueDate;
            public string DriverName;

            internal string RequestPin()
            {
                // The dialog is created on first use and reused afterwards, so every field is set
                // again on each request.
                if (Owner.pinCodeForm == null)
                    Owner.pinCodeForm = new EnterPinCode();

                Owner.pinCodeForm.txOWNER.Text = HeaderText + " (" + FooterText;
                // The text "UTC" is only appended by the format string; no time zone conversion
                // happens here.
                Owner.pinCodeForm.modelEdit.Text = IssueDate.ToString("yyyy-MM-dd HH:mm UTC");
                Owner.pinCodeForm.txCARDID.Text = CardNumber;
                Owner.pinCodeForm.serialEdit.Text = DriverName;

                // Any result other than OK, such as Cancel, returns null instead of a PIN.
                if (Owner.pinCodeForm.ShowDialog() == DialogResult.OK)
                {
                    return Owner.pinCodeForm.txPIN.Text;
                }

                return null;
            }
        }

        private sealed class DownloadContext
        {
            public MainPanel Owner;
            public string FileName;

            internal DownloadOutcome Resolve()
            {
                return Owner.loadDDDFiles(Directory.EnumerateFiles(Owner.DataFolder, MainPanel.SearchPattern).ToArray(), FileName);
            }
        }
    }
}
