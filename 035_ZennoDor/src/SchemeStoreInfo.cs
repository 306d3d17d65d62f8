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
    }
}
