/*
 * Caches a file's first and last timestamps along with the file's size, last-write time and the
 * time-filtration settings used. Check can later tell whether those cached times still apply to
 * the same unchanged file under equal settings. The MsgPack attribute and the deserialization-only
 * constructor mark it for serialization.
 */
using System;
using GarraTix;
using MsgPack.Serialization;
// ReSharper disable InconsistentNaming

namespace ZennoDor
{
    public class FileTimeSpanCache
    {
        private DateTime _fileWriteDateTime;
        private long _fileLength;
        
        private DateTime? _firstDateTime;
        private DateTime? _lastDateTime;

        private ITimeFiltrationSettings _affectTimeSettings;

        public DateTime fileWriteDateTime { get => _fileWriteDateTime; set => _fileWriteDateTime = value; }
        public long fileLength { get => _fileLength; set => _fileLength = value; }
        public DateTime? firstDateTime { get => _firstDateTime; set => _firstDateTime = value; }
        public DateTime? lastDateTime { get => _lastDateTime; set => _lastDateTime = value; }
        
        /// <summary>
        /// The settings are typed as an interface, so the runtime type must be recorded for
        /// deserialization to rebuild the concrete class.
        /// </summary>
        [MessagePackRuntimeType]
        public ITimeFiltrationSettings affectTimeSettings { get => _affectTimeSettings; set => _affectTimeSettings = value; }

        [Obsolete("Only for deserialization")]
        public FileTimeSpanCache() {}

        public FileTimeSpanCache(SearchSourceInfo sourceInfo, ITimeFiltrationSettings affectTimeSettings)
        {
            fileWriteDateTime = sourceInfo.fileWriteDateTime;
            fileLength = sourceInfo.fileLength;

            firstDateTime = sourceInfo.firstDT;
            lastDateTime = sourceInfo.lastDT;
            
            this.affectTimeSettings = affectTimeSettings;
        }

        internal bool Check(SearchSourceInfo sourceInfo, ITimeFiltrationSettings affectTimeSettings)
        {
            // A length mismatch rejects early, before the write times are compared.
            if (fileLength != sourceInfo.fileLength)
                return false;

            var ss1 = fileWriteDateTime;
            var ss2 = sourceInfo.fileWriteDateTime;
            
            // Only whole seconds count, so 10:00:05.100 and 10:00:05.900 still match.
            if (ss1.Date != ss2.Date ||
                ss1.Hour != ss2.Hour ||
                ss1.Minute != ss2.Minute ||
                ss1.Second != ss2.Second)
                return false;

            // Even an unchanged file fails when the settings differ, because the cached times
            // depend on them.
            return this.affectTimeSettings.Equals(affectTimeSettings);
        }
    }
}
