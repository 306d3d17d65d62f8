/*
 * Supports a properties sheet built on a DevExpress tree. Small event handlers commit the tree's
 * active editor or pass insert and delete requests on to the copy-paste menu's buttons, and
 * helpers compare names and create new items. New properties and directories start with an empty
 * Guid and a name that GetNewName builds from a resource string. InheritedRegistryProperty wraps a
 * RegistryProperty with parent identifiers and exposes its members read-only, and NodeSettings
 * pairs a tree element with its settings.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

using ZennoDor.Modules.PropertiesRegistry;
using GarraTix;
using GarraTix.Classes.Properties;
using GarraTix.UI;
using BrariNo;

namespace ZennoDor.UI.Modules.PropertiesRegistry
{
    public partial class PropertiesRegistryGrpComOptSheet : ModuleControl
    {
        #region Event handlers

        /// <summary>
        /// PostEditor saves the value in the tree's active in-place editor, so later code reads the
        /// edited value rather than the old one.
        /// </summary>
        private void CommitTreeEdit(object sender,
                                    EventArgs e)
        {
            propertiesTree.PostEditor();
        }

        /// <summary>
        /// Clicking the menu button in code runs the same handler as a user click, so the insert
        /// logic lives in one place.
        /// </summary>
        private void InsertItem(object sender,
                                EventArgs e)
        {
            copyPasteMenu.InsertButton.PerformClick();
        }

        /// <summary>
        /// Takes the same route as InsertItem, through the delete button.
        /// </summary>
        private void DeleteItem(object sender,
                                EventArgs e)
        {
            copyPasteMenu.DeleteButton.PerformClick();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// The == comparison is case-sensitive, unlike the check in AllNamesDiffer.
        /// </summary>
        private bool HasNamedProperty(RegistryProperty node)
        {
            return node.name == groupName;
        }

        /// <summary>
        /// The comparison ignores case, so "Count" and "count" clash and the result is false. When
        /// properties is empty, All returns true.
        /// </summary>
        private bool AllNamesDiffer(PropertyRegistrySettings settings)
        {
            return properties.All(p => string.Compare(settings.PropertyName,
                                                      p.name,
                                                      true) != 0);
        }

        private RegistryProperty CreateNewProperty()
        {
            // New properties start with the INT type.
            return RegistryProperty.CreateProperty(GetNewName(ResourceStrings.DecryptString("", 61048)),
                                                   PropType.INT,
                                                   Guid.Empty);
        }

        private RegistryProperty CreateNewDirectory()
        {
            return RegistryProperty.CreateDirectory(GetNewName(ResourceStrings.DecryptString("", 59716)),
                                                    Guid.Empty);
        }

        #endregion
    }

    public class InheritedRegistryProperty
    {
        public RegistryProperty Property;
        public Guid ParentElementGuid;
        public bool Cross;

        public Guid ID { get; set; }
        public Guid ParentID { get; set; }

        public InheritedRegistryProperty(RegistryProperty prop,
                                         Guid parentElementGuid,
                                         Guid parentID,
                                         bool cross = false)
        {
            this.Property = prop;
            this.ParentElementGuid = parentElementGuid;
            this.Cross = cross;
            this.ParentID = parentID;
            // Each wrapper gets a new ID even when it wraps the same property, so IDs tell
            // wrappers apart, not properties.
            this.ID = Guid.NewGuid();
        }

        #region Properties

        /// <summary>
        /// Each getter reads through Property on every call, so it reflects later changes to the
        /// wrapped object and throws NullReferenceException if Property is null.
        /// </summary>
        public string name => this.Property.name;
        public PropType type => this.Property.type;
        public object value => this.Property.value;
        public string comment => this.Property.comment;
        public bool IsDirectory => Property.IsDirectory;

        #endregion
    }

    public class NodeSettings
    {
        public ElementTreeViewNode Element;
        public GrpComSettings Settings;

        public NodeSettings(ElementTreeViewNode element,
                            GrpComSettings settings)
        {
            this.Element = element;
            this.Settings = settings;
        }
    }
}
