/*
 * Abstract rule storage that reads and writes raw bytes, with RSFileResult pairing the chosen file
 * name and its content.
 */
namespace AutoGRAPHScheduleControl.UI {
    public abstract class RuleSourceBase {
        /// <summary>
        /// This overload picks the file itself and reports name and bytes together.
        /// </summary>
        public abstract RSFileResult Load();
        public abstract byte[] Load(string fileName);
        public abstract RSFileResult Save(string fileName, byte[] content, bool saveAs);
    }
    public class RSFileResult {
        public readonly byte[] Content;
        public readonly string FileName;
        public RSFileResult(string fileName, byte[] content) {
            FileName = fileName;
            Content = content;
        }
    }
}
