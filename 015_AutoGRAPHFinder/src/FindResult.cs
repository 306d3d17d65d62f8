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
        /// <summary>
        /// The position in the period the selectors are moved to, in milliseconds from its start.
        /// </summary>
        internal int ms;

        /// <summary>
        /// The row caption: group path, name and source type.
        /// </summary>
        public string driverAndDevInfo { get; set; }
        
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
