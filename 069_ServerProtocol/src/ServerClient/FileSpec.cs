/*
 * Immutable selector for a section and file: both values are fixed at construction and exposed
 * read-only.
 */
using System;
using Newtonsoft.Json;

namespace ServerClient
{
    internal class FileSpec
    {
        private readonly Guid sectionId;
        private readonly string filename;

        /// <summary>
        /// Built with a section only, Filename stays null.
        /// </summary>
        public FileSpec(Guid section)
        {
            sectionId = section;
        }

        public FileSpec(Guid section, string name) : this(section)
        {
            filename = name;
        }

        /// <summary>
        /// DefaultValueHandling.Ignore drops a Guid.Empty section or a null name from the JSON, so
        /// a spec built with only a section writes just section_guid.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, PropertyName = "section_guid")]
        public Guid SectionId
        {
            get
            {
                return sectionId;
            }
        }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, PropertyName = "name")]
        public string Filename
        {
            get
            {
                return filename;
            }
        }
    }
}
