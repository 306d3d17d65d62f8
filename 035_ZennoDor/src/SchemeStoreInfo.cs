using System;
using GarraTix;

namespace ZennoDor
{
    /// <summary>
    /// The header of a stored scheme: who it is (GUID, version, dates) and its caption, read without the scheme's body.
    /// </summary>
    [Serializable]
    public class SchemeStoreInfo : ISchemeInfo
    {
        public Guid GUID { get; set; }
        public DateTime Created { get; set; }
        public DateTime Modified { get; set; }
        public string CreatedByVersion { get; set; }

        public StoreMultiCaption Caption { get; set; }

        public SchemeStoreInfo() { }

        /// <summary>The header of the given scheme (004's settings service saves it beside the scheme).</summary>
        public SchemeStoreInfo(SchemeStore scheme)
        {
            GUID = scheme.GUID;
            Created = scheme.Created;
            Modified = scheme.Modified;
            CreatedByVersion = scheme.CreatedByVersion;
            Caption = scheme.Caption;
        }
    }
}
