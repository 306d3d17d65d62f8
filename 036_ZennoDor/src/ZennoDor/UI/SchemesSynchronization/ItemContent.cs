/*
 * Holds one item being synchronized: the element's Guid, the section it belongs to, and its raw
 * bytes. All three can be changed through properties after construction.
 */
using SectionType = ServerProtocol.Universal.Version5.SchemeItems.SectionType;

namespace ZennoDor.UI.SchemesSynchronization
{
    public class ItemContent
    {
        private System.Guid _id;
        private SectionType _sectionType;
        private System.Byte[] _content;

        public System.Guid      Id { get => _id; set => _id = value; }
        public SectionType      SectionType { get => _sectionType; set => _sectionType = value; }
        public System.Byte[]    Content  { get => _content; set => _content = value; }

        /// <summary>
        /// Content stays null until it is set. Hashing it with GetSha1Hash then gives an empty
        /// string.
        /// </summary>
        public ItemContent(System.Guid id, SectionType sectionType) : this(id, sectionType, null)
        {
            
        }

        public ItemContent(System.Guid id, SectionType sectionType, System.Byte[] content)
        {
            Id = id;
            SectionType = sectionType;
            Content = content;
        }
    }
}
