/*
 * Holds one scheme entry in a single flat shape for either a section or a file, with IsGroup
 * telling which, and converts implicitly between it and the SchemeSection and SchemeFile types.
 * Read and write rights are derived from the stored list of user rights rather than kept as a
 * separate value. The extenders build lists of these items from scheme structures and cast them
 * back into SchemeItem objects.
 */
using System;
using System.Collections.Generic;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace ZennoDor.UI.SchemesSynchronization
{
    public class ServerSchemeItem : IServerSyncBasic
    {
        #region Поля
        private Guid id;
        private Guid parentId;
        private string fileName;
        private SectionType sectionType;
        private bool isGroup;
        private byte[] content;
        private int size;
        private string hash;
        /// <summary>
        /// List of user rights as received; null makes Rights report CanNothing.
        /// </summary>
        private List<UserRight> serverRights; 
        #endregion
        
        #region Свойства

        public Guid Guid
        {
            get => id;
            set => id = value;
        }

        public Guid ParentGuid
        {
            get => parentId;
            set => parentId = value;
        }

        public string FileName
        {
            get => fileName;
            set =>fileName = value;
        }

        public SectionType SectionType
        {
            get => sectionType;
            set => sectionType = value;
        }

        public bool IsGroup
        {
            get => isGroup;
            set => isGroup = value;
        }

        public byte[] Content
        {
            get => content;
            set => content = value;
        }

        public int Size
        {
            get => size;
            set => size = value;
        }

        public string Hash
        {
            get => hash;
            set => hash = value;
        }

        public List<UserRight> ServerRights
        {
            get => serverRights;
            set => serverRights = value;
        }

        /// <summary>
        /// Computed from ServerRights on each read: a flag is set only when May returns exactly
        /// Allow, so read and edit both allowed give CanRead | CanWrite, while only read allowed
        /// gives CanRead.
        /// </summary>
        public SchemeItemsRights Rights
        {
            get
            {
                if (ServerRights == null) return SchemeItemsRights.CanNothing;
                
                var rights = SchemeItemsRights.CanNothing;
                if (SchemeItemRightsHolderImplements.May(ServerRights, RightType.SchemeItemsRead) == RightStateAdvanced.Allow)
                    rights |= SchemeItemsRights.CanRead;
                
                if (SchemeItemRightsHolderImplements.May(ServerRights, RightType.SchemeItemsEdit) == RightStateAdvanced.Allow)
                    rights |= SchemeItemsRights.CanWrite;
                return rights;
            }

            set
            {
            }
        }

        #endregion
        
        #region Методы

        public override string ToString() => $"FileName:{FileName} GUID:{Guid} Parent:{ParentGuid} Type:{SectionType} Size:{Size} Hash:{Hash}";

        /// <summary>
        /// Uses the Id's text as FileName and sets IsGroup false; the extenders may later replace
        /// the section type and rights with those of the parent section.
        /// </summary>
        public static implicit operator ServerSchemeItem(SchemeFile file)
        {
            return new ServerSchemeItem() { Guid = file.Id,
                ParentGuid = file.ParentId,
                FileName = $"{file.Id}",
                IsGroup = false,
                SectionType = file.SectionType,
                Content = file.Content,
                Size = file.Size,
                Hash = file.Hash,
                ServerRights = file.Rights
            };
        }

        /// <summary>
        /// Keeps the section's Name as FileName and sets IsGroup true.
        /// </summary>
        public static implicit operator ServerSchemeItem(SchemeSection section)
        {
            return new ServerSchemeItem() { Guid = section.Id,
                ParentGuid = section.ParentId,
                FileName = section.Name,
                SectionType = section.SectionType,
                IsGroup = true,
                Content = section.Content,
                Size = section.Size,
                Hash = section.Hash,
                ServerRights = section.Rights
            };
        }

        /// <summary>
        /// IsGroup picks the target type, false giving a SchemeFile and true a SchemeSection.
        /// FileName carries over only into a section's Name; for a file it is dropped, so a file
        /// round trip keeps Id, parent, type, content, size, hash and rights.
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
        #endregion
    }
}
