using System;
using System.Linq;
using GarraTix;

namespace ZennoDor.UI.Modules.PropertiesRegistry
{
    public partial class PropertiesRegistryGrpComOptSheet
    {
        /// <summary>Whether the property is in a directory (the tree shows its root then).</summary>
        private static bool HasParent(RegistryProperty property)
        {
            return property.ParentID != Guid.Empty;
        }

        /// <summary>
        /// A name for a new property or directory that no property of the sheet has (the case aside): the base name, else
        /// the base name with the first free number after it.
        /// </summary>
        private string GetNewName(string baseName)
        {
            bool Taken(string name) => properties.Any(p => string.Equals(p.name, name, StringComparison.OrdinalIgnoreCase));
            if (!Taken(baseName))
                return baseName;
            int i = 1;
            while (Taken(baseName + i))
                i++;
            return baseName + i;
        }
    }
}

namespace ZennoDor.UI.Modules.PropertiesRegistry
{
    public partial class PropertiesRegistryGrpComOptSheet
    {
        /// <summary>Finds the directory an inherited entry is in (the inherited tree's entry with its parent's id).</summary>
        private sealed class InheritedDirectoryMatcher
        {
            public InheritedRegistryProperty ParentEntry;

            public bool IsParentDirectory(InheritedRegistryProperty entry) => entry.IsDirectory && entry.ID == ParentEntry.ParentID;
        }

        /// <summary>Finds the sheet's own directory of a name (the case aside).</summary>
        private sealed class DirectoryNameMatcher
        {
            public string DirectoryName;

            public bool IsNamedDirectory(RegistryProperty property) =>
                property.IsDirectory && string.Equals(property.name, DirectoryName, StringComparison.OrdinalIgnoreCase);
        }
    }
}
