using System;
using GarraTix;


namespace AutoGRAPHFinder
{
    public class FindResult
    {
        internal string name;
        internal Guid id;
        internal SourceType sourceType;
        internal ReportTimeSpan timeSpan;
        
        public FindResult()
        {
        }
        
        /// <summary>
        /// Sets id, time span and source type only; name is not assigned here, so nameFind returns
        /// null until name is set elsewhere.
        /// </summary>
        internal FindResult(Guid id, ReportTimeSpan timeSpan, SourceType sourceType)
        {
            this.id = id;
            this.timeSpan = timeSpan;
            this.sourceType = sourceType;
        }
        /// <summary>
        /// Read-only view of name; callers outside the assembly cannot change it.
        /// </summary>
        public string nameFind
        {
            get { return name; }
        }
    }
}
