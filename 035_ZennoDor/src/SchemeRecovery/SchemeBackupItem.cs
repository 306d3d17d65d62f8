/*
 * Holds one backup archive path for the recovery list, with Date set from the file's last write
 * time formatted for display, not from the timestamp in its name.
 */
using System.IO;
using ZennoDor.Classes;

namespace ZennoDor.SchemeRecovery
{
    public class SchemeBackupItem
    {
        private string date;
        private string file;

        public SchemeBackupItem(string file)
        {
            File = file;
            Date = new FileInfo(file).LastWriteTime.Format();
        }

        public string Date
        {
            get
            {
                return date;
            }
            set
            {
                date = value;
            }
        }

        public string File
        {
            get
            {
                return file;
            }
            set
            {
                file = value;
            }
        }
    }
}
