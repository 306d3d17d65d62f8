/*
 * Describes one translation file for the translator UI: its language, path, module name and
 * caption, and whether it is a report. Caption and VisibleFileName append "*" while the file is
 * missing on disk or marked Modified.
 */
using System.IO;
using GarraTix;

namespace ZennoDor.UI {
    public sealed class LangItem {
        private string _caption;

        public string Language { get; set; }

        public string FileName { get; set; }

        public bool Exists {
            get { return File.Exists(FileName); }
        }

        //языка ещё нет в файле (он изменен, но не сохранен)
        public bool Modified { get; set; }

        public bool IsReport { get; set; }

        public string ModuleName { get; set; }

        /// <summary>
        /// The star shows whenever the file is missing or Modified is true. A null caption
        /// therefore reads back as just "*", because concatenating null with "*" gives "*".
        /// </summary>
        public string Caption {
            get { return Exists && !Modified ? _caption : _caption + "*"; }
            set { _caption = value; }
        }

        public string VisibleFileName {
            get { return Exists && !Modified ? FileName : FileName + "*"; }
            set { Caption = value; }
        }

        public LangItem() {}

        public LangItem(string language, string fileName, string moduleName = null, string caption = null,
                        bool isReport = false) {
            Language = language;
            FileName = fileName;
            ModuleName = moduleName;
            Caption = caption;
            IsReport = isReport;
        }
    }
}
