/*
 * Defines the record exchanged with the server for scheme synchronization, holding both files and
 * sections, with IsGroup telling them apart. Implicit conversions map SchemeFile and SchemeSection
 * into it and map it back to the matching SchemeItem subtype. Read and write permissions are
 * derived from the attached list of user rights rather than stored directly.
 */
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;
using System;
using System.Collections.Generic;

namespace ZennoDor.UI.SchemesSynchronization
{
    public class ServerSchemeItem : IServerSyncBasic
    {
        public Guid Guid { get; set; }
        public Guid ParentGuid { get; set; }
        public string FileName { get; set; }
        public SectionType SectionType { get; set; }
        public bool IsGroup { get; set; }
        public byte[] Content { get; set; }
        public int Size { get; set; }
        public string Hash { get; set; }

        public List<UserRight> ServerRights { get; set; }

        /// <summary>
        /// Derived on every read: for example, ReadSchemes Allowed and WriteSchemes not Allowed
        /// gives CanRead only. A null ServerRights list, or neither right Allowed, gives CanNothing
        /// instead of zero.
        /// </summary>
        public SchemeItemsRights Rights
        {
            get
            {
                SchemeItemsRights rights = 0;
                if (ServerRights != null)
                {
                    if (SchemeItemRightsHolderImplements.May(ServerRights, RightType.ReadSchemes) == RightStateAdvanced.Allowed)
                        rights |= SchemeItemsRights.CanRead;
                    if (SchemeItemRightsHolderImplements.May(ServerRights, RightType.WriteSchemes) == RightStateAdvanced.Allowed)
                        rights |= SchemeItemsRights.CanWrite;
                }
                if (rights == 0)
                    rights = SchemeItemsRights.CanNothing;
                return rights;
            }
            // Assignments are ignored, so the value always comes from ServerRights.
            set { }
        }

        public override string ToString()
        {
            return $"fileName:{FileName}\nGuid:{Guid}\nparentGuid:{ParentGuid}\n" +
                $"sectionType:{SectionType}\nsize:{Size}\nhash:{Hash}";
        }

        /// <summary>
        /// Files have no name here, so FileName holds the string form of the file's Id.
        /// </summary>
        public static implicit operator ServerSchemeItem(SchemeFile file) => new()
        {
            Guid = file.Id,
            ParentGuid = file.ParentId,
            FileName = file.Id.ToString(),
            IsGroup = false,
            SectionType = file.SectionType,   
            Content = file.Content,
            Size = file.Size,
            Hash = file.Hash,
            ServerRights = file.Rights
        };

        /// <summary>
        /// For sections, FileName carries the section Name, and the reverse conversion restores the
        /// name from it.
        /// </summary>
        public static implicit operator ServerSchemeItem(SchemeSection section) => new()
        {
            Guid = section.Id,
            ParentGuid = section.ParentId,
            FileName = section.Name,
            SectionType = section.SectionType,
            IsGroup = true,
            Content = section.Content,
            Size = section.Size,
            Hash = section.Hash,
            ServerRights = section.Rights
        };

        /// <summary>
        /// A null item throws NullReferenceException on the IsGroup check. For files, FileName is
        /// not copied back, so a round trip keeps the name only for sections.
        /// </summary>
        public static implicit operator SchemeItem(ServerSchemeItem item)
        {
            if (!item.IsGroup)
            {
                return new SchemeFile()
                {
                    Id = item.Guid,
                    ParentId = item.ParentGuid,
                    SectionType = item.SectionType,
                    Content = item.Content,
                    Size = item.Size,
                    Hash = item.Hash,
                    Rights = item.ServerRights
                };
            }
            else
            {
                return new SchemeSection()
                {
                    Id = item.Guid,
                    ParentId = item.ParentGuid,
                    Name = item.FileName, 
                    SectionType = item.SectionType,
                    Content = item.Content,
                    Size = item.Size,
                    Hash = item.Hash,
                    Rights = item.ServerRights
                };
            }
        }
    }
}
