using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;

namespace ZennoDor
{
    /// <summary>The groups and elements of one kind (devices, geofences, ...) as stored.</summary>
    [Serializable]
    public class ElementsStore
    {
        public GroupStore[] Groups { get; set; }

        public ElementStore[] Elements { get; set; }

        public ElementsStore() { }

        public ElementsStore(GroupStore[] groups, ElementStore[] elements)
        {
            Groups = groups;
            Elements = elements;
        }

        /// <summary>The parts (read block by block) joined in their order.</summary>
        public ElementsStore(ElementsStore[] parts)
            : this(parts.SelectMany(p => p?.Groups ?? new GroupStore[0]).ToArray(), parts.SelectMany(p => p?.Elements ?? new ElementStore[0]).ToArray())
        {
        }

        /// <summary>The nodes from start, length of them (a portion that StorageHelper saves).</summary>
        public ElementsStore(ElementNode[] nodes, int start, int length)
            : this(new ArraySegment<ElementNode>(nodes, start, length))
        {
        }

        /// <summary>The nodes stored: groups as groups, the others as elements.</summary>
        public ElementsStore(IEnumerable<ElementNode> nodes)
        {
            Groups = nodes.Where(n => n.Type == GroupNodeType.Group).Select(n => new GroupStore(n)).ToArray();
            Elements = nodes.Where(n => n.Type != GroupNodeType.Group).Select(n => new ElementStore(n)).ToArray();
        }
    }
}
