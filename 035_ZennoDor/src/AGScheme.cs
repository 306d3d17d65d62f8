using System;

namespace ZennoDor
{
    /// <summary>
    /// A scheme (a configuration of elements, modules and desktop): its name and caption, its id,
    /// when it was created and last modified, the program version that created it, and whether it
    /// must be brought up to date when opened.
    /// </summary>
    public partial class AGScheme : MultiCaption
    {
        public AGScheme()
        {
        }

        public AGScheme(string name, Guid guid)
        {
            Name = name;
            GUID = guid;
        }

        public string Name { get; set; }

        public Guid GUID { get; set; }

        public DateTime Created { get; set; }

        public DateTime Modified { get; set; }

        public string CreatedByVersion { get; set; }

        public bool ForceUpdate { get; set; }

        public override string DefaultCaption => Name;

        /// <summary>Marks the scheme as changed now (UTC); a scheme never saved before is created now too.</summary>
        public void SetTimeAttributes()
        {
            Modified = DateTime.UtcNow;
            if (Created == default(DateTime))
                Created = Modified;
        }
    }
}
