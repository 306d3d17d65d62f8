/*
 * Stores rules as local files, creating one open and one save dialog up front and reusing them, so
 * their settings persist across calls.
 */
using System.IO;
using System.Windows.Forms;

namespace AutoGRAPHScheduleControl.UI {
    public class RuleSourceFile : RuleSourceBase {
        public string FileFilter = SCContainer.o;
        readonly OpenFileDialog ofd;
        readonly SaveFileDialog sfd;
        public RuleSourceFile() {
            ofd = new OpenFileDialog() { RestoreDirectory = true };
            sfd = new SaveFileDialog();
            // FileFilter is copied into both dialogs only here, so changing the field after
            // construction leaves the dialogs unchanged.
            ofd.Filter = sfd.Filter = FileFilter;
            ofd.DefaultExt = sfd.DefaultExt = SCContainer.m;
        }
        public override byte[] Load(string fileName) => File.ReadAllBytes(fileName);
        public override RSFileResult Save(string fileName, byte[] content, bool saveAs) {
            sfd.FileName = fileName ?? "";
            // The dialog appears only for Save As or an unnamed file; cancelling returns null and
            // writes nothing.
            if ((saveAs || fileName == null) && sfd.ShowDialog() != DialogResult.OK)
                return null;
            File.WriteAllBytes(sfd.FileName, content);
            return new RSFileResult(sfd.FileName, content);
        }
        /// <summary>
        /// Cancelling the dialog yields null without reading anything.
        /// </summary>
        public override RSFileResult Load() => ofd.ShowDialog() != DialogResult.OK ? null : new RSFileResult(ofd.FileName, File.ReadAllBytes(ofd.FileName));
    }
}
