/*
 * Request entry naming one scheme file: copies the file's parent section Guid and its file name
 * from a SchemeFile. It builds on SectionItem through that type's protected parameterless
 * constructor.
 */
using System;
using ServerProtocol.Universal.Version5.SchemeItems;
using Newtonsoft.Json;

namespace ServerClient
{
    internal class FileItem : SectionItem
    {
        private Guid sectionId;
        private string name;

        public FileItem(SchemeFile file)
        {
            SectionId = file.ParentId;
            Name = file.Filename;
        }

        /// <summary>
        /// Replaces the base guid key with section_guid, and leaves the field out of the JSON when
        /// it equals Guid.Empty.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, PropertyName = "section_guid")]
        public override Guid SectionId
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

        [JsonProperty("name")]
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
    }
}
