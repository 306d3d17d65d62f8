/*
 * Represents one synchronizable file as seen from both server and client. Each constructor fills
 * only the server-side name, date and size, taken from a response item, a schema item or a map
 * item; the local name, date and size are assigned afterwards. Action compares the server and
 * local dates to choose a direction. The two size totals add the item's own length to those of its
 * linked files and format the sum in kilobytes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using ZennoDor.Classes;
using DataLoader;

using GarraTix.Classes;

namespace ZennoDor.UI.Classes
{
    public sealed partial class SyncFileItem
    {
        private SyncFileType _fileType;
        private string _schemaName;
        private string _fileName;
        private bool _newFormat;

        private string _serverFullName;
        private DateTime? _serverDT;
        private DateTime? _uploadedDT;
        private int? _serverLength;

        private string _localFullName;
        private DateTime? _localDT;
        private int? _localLength;

        private string _owner;

        internal Guid itemGuid;
        internal int itemNumber;


        public SyncFileType FileType { get { return _fileType; } set { _fileType = value; } }
        public string SchemaName { get { return _schemaName; } set { _schemaName = value; } }
        public string FileName { get { return _fileName; } set { _fileName = value; } }
        public bool NewFormat { get { return _newFormat; } set { _newFormat = value; } }
        /// <summary>
        /// Имя файла на сервере
        /// </summary>
        public string ServerFullName { get { return _serverFullName; } set { _serverFullName = value; } }
        /// <summary>
        /// Дата последней модификации файла на сервере
        /// </summary>
        public DateTime? ServerDT { get { return _serverDT; } set { _serverDT = value;} }
        /// <summary>
        /// Дата последней загрузки файла на сервер
        /// </summary>
        public DateTime? UploadedDT { get { return _uploadedDT; } set { _uploadedDT = value; } }
        /// <summary>
        /// Размер файла на сервере
        /// </summary>
        public int? ServerLength { get { return _serverLength; } set { _serverLength = value; } }
        /// <summary>
        /// Имя файла на клиенте
        /// </summary>
        public string LocalFullName { get { return _localFullName; } set { _localFullName = value; } }
        /// <summary>
        /// Дата последней модификации файла на клиенте
        /// </summary>
        public DateTime? LocalDT { get { return _localDT; } set { _localDT = value; } }
        /// <summary>
        /// Размер файла на клиенте
        /// </summary>
        public int? LocalLength { get { return _localLength; } set { _localLength = value; } }

        /// <summary>
        /// Имя пользователя, который сохранил Донглу или загрузил схему
        /// </summary>
        public string Owner { get { return _owner; } set { _owner = value; } }

        public string ServerLengthTotal
        {
            get
            {
                // Only linked files with a known size are summed, and a null own length counts as
                // zero. Example: own 2048 plus linked 1024 gives 3072, shown as "3 Кб"; 1536 alone
                // shows as "1.5 Кб", with separators following the current culture.
                var l = (ServerLength ?? 0) + (LinkedFiles != null && LinkedFiles.Any(e => e.ServerLength.HasValue) ? LinkedFiles.Where(e => e.ServerLength.HasValue).Sum(e => e.ServerLength.Value) : 0);
                // A total of zero, including the case where no sizes are known, yields an empty
                // string rather than "0 Кб".
                return l != 0 ? $"{(double)l / 1024:#,0.#} Кб" : "";
            }
        }
        public string LocalLengthTotal
        {
            get
            {
                // Same summation as ServerLengthTotal, applied to the local lengths.
                var l = (LocalLength ?? 0) + (LinkedFiles != null && LinkedFiles.Any(e => e.LocalLength.HasValue) ? LinkedFiles.Where(e => e.LocalLength.HasValue).Sum(e => e.LocalLength.Value) : 0);
                return l != 0 ? $"{(double)l / 1024:#,0.#} Кб" : "";
            }
        }

        /// <summary>
        /// Сервер: 1 - загружать, 2 - сохранять
        /// </summary>
        public int Action
        {
            get
            {
                // Checked in this order: with no server date the result is 2 even if the local
                // date is also missing; with no local date it is 1; equal dates give 0; otherwise
                // the newer side wins. Because the constructors set only ServerDT, a fresh item
                // reports 1 until LocalDT is assigned.
                if (!ServerDT.HasValue)
                    return 2;
                if (!LocalDT.HasValue)
                    return 1;
                if (ServerDT.Value == LocalDT.Value)
                    return 0;
                return (ServerDT.Value > LocalDT.Value) ? 1 : 2;
            }
        }

#region Checked

        private bool _isChecked;

        public bool IsChecked { get { return _isChecked; } set { _isChecked = value; } }

        /// <summary>
        /// Присоединенные к текущему файлы, обычно это xml-файлы отчетов, функций, карт и т.д.
        /// </summary>
        public List<SyncFileItem> LinkedFiles { get; set; }

#endregion

        public SyncFileItem(ResponseFileItem from, SyncFileType fileType)
        {
            // Each constructor starts with an empty list, so the totals see no linked files rather
            // than null unless the setter later assigns null.
            LinkedFiles = new List<SyncFileItem>();

            this.ServerFullName = from.FileName;
            DateTime? dt = from.Modified.ToLocalTime(); // dt - время из Донгла всегда UTC. Учитывать при сравнении с серверным.
            this.ServerDT = dt;
            // UploadedDT starts equal to the server modification time in all three constructors.
            this.UploadedDT = dt;
            this.ServerLength = from.Length;
            this.FileType = fileType;
            Owner = from.User;
            // The default schema name is the bare file name without extension. It is kept when the
            // name contains no GlobalSettings.DSC.
            this.SchemaName = Path.GetFileNameWithoutExtension(from.FileName);
            int i = from.FileName.IndexOf(GlobalSettings.DSC);
            if (i < 0)
                return;
            // Takes everything after the first GlobalSettings.DSC and drops its extension.
            // ChangeExtension with an empty string leaves a trailing dot, which the next step
            // removes.
            string name = Path.ChangeExtension(from.FileName.Substring(i + 1), "");
            if (name.EndsWith("."))
                name = name.Substring(0, name.Length - 1);
            this.SchemaName = name;
            // For types other than Report and Map, a second separator splits the remainder into a
            // schema name and a file name and sets NewFormat. Otherwise FileName stays unset.
            if ((this.FileType != SyncFileType.Report) && (this.FileType != SyncFileType.Map))
            {
                i = name.IndexOf(GlobalSettings.DSC);
                if (i >= 0)
                {
                    this.NewFormat = true;
                    this.SchemaName = name.Substring(0, i);
                    this.FileName = name.Substring(i + 1);
                }
            }
        }
        public SyncFileItem(ServerSchemaItem from)
        {
            LinkedFiles = new List<SyncFileItem>();

            // GlobalSettings.SCHEMAEXT is appended to the name under GlobalSettings.SYNCDIR, while
            // SchemaName keeps only the last path segment of the name.
            this.ServerFullName = Path.Combine(GlobalSettings.SYNCDIR, from.Name + GlobalSettings.SCHEMAEXT);
            this.SchemaName = Path.GetFileName(from.Name);
            this.ServerLength = from.Length;
            this.FileType = SyncFileType.Devices;
            this.SyncType = SyncCommand.DIR;
            DateTime? dt = from.Updated.ToLocalTime();
            this.ServerDT = dt;
            this.UploadedDT = dt;
        }

        public SyncFileItem(ServerMapItem from)
        {
            LinkedFiles = new List<SyncFileItem>();

            // The map name is combined with GlobalSettings.SYNCDIRMAPS as it stands, with no
            // extension added.
            this.ServerFullName = Path.Combine(GlobalSettings.SYNCDIRMAPS, from.Name);
            this.SchemaName = Path.GetFileName(from.Name);
            this.ServerLength = from.Length;
            this.FileType = SyncFileType.Map;
            DateTime? dt = from.Updated.ToLocalTime();
            this.ServerDT = dt;
            this.UploadedDT = dt;
        }
    }
}
