using GarraTix;

namespace ZennoDor
{
    /// <summary>
    /// Holds one group/data/description triple; all three strings are marked translatable.
    /// </summary>
    public sealed class EntryInfo
    {
        public EntryInfo(string Group, string Data, string Desc)
        {
            this.Group = Group;
            this.Data = Data;
            this.Desc = Desc;
        }
        // the entry's number (the Value of its Data in the translations), by which a translation finds it
        public int ID { get; set; }
        [Translatable()]
        public string Group {get;set;}
        [Translatable()]
        public string Data { get;set;}
        [Translatable()]
        public string Desc { get; set; }
    }
}
