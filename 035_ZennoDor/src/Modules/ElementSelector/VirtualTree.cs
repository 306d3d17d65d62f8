using System;
using System.Collections.Generic;
using GarraTix;

namespace ZennoDor.Modules.ElementSelector
{
    /// <summary>
    /// A tree of elements that the user arranges apart from the organisation tree, named in several languages.
    /// </summary>
    public class VirtualTree
    {
        public Guid Guid { get; set; } = Guid.NewGuid();

        public StoreMultiCaption description { get; set; }

        public VirtualTree(string caption) : this(caption, null)
        {
        }

        /// <summary>
        /// The caption is the tree's own name; the translations, by language, stand beside it.
        /// </summary>
        public VirtualTree(string caption, SortedDictionary<string, string> translations)
        {
            description = new StoreMultiCaption
            {
                IndividualCaption = caption,
                UseIndividualCaption = true,
                TranslateTable = translations
            };
        }
    }
}
