/*
 * Request entry naming one section by Guid under guid. FileItem derives from it through the
 * protected constructor.
 */
using System;
using ServerProtocol.Universal.Version5.SchemeItems;
using Newtonsoft.Json;

namespace ServerClient
{
    internal class SectionItem
    {
        private Guid sectionId;

        protected SectionItem()
        {
        }

        /// <summary>
        /// Stores the section's ParentId as SectionId.
        /// </summary>
        public SectionItem(SchemeSection section)
        {
            SectionId = section.ParentId;
        }

        [JsonProperty("guid")]
        public virtual Guid SectionId
        {
            get
            {
                return sectionId;
            }
            set
            {
                sectionId = value;
            }
        }
    }
}
