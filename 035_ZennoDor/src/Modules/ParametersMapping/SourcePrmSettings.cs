/*
 * Describes one source parameter: its SourcePrmType, string ID, caption, default name and a set of
 * flags that the With methods switch on. ModuleMappingSettings creates each instance with the
 * five-argument constructor and then calls the With methods from Configure. No method here sets a
 * flag back to false, though every property also has a public setter that can.
 */
using GarraTix;

namespace ZennoDor.Modules.ParametersMapping
{
    public class SourcePrmSettings
    {
        private SourcePrmType mappingType;
        private string id;
        private MultiCaption description;

        private string defaultName;
        private bool isInterval;
        private bool isBasic;
        private bool isIdentifier;
        private bool fromDesigner;
        private string parentID;
        private ParamGroupType designerGroupType;
        private bool fromList;

        public SourcePrmType MappingType
        {
            get => mappingType;
            set => mappingType = value;
        }

        public string ID
        {
            get => id;
            set => id = value;
        }

        public MultiCaption Description
        {
            get => description;
            set => description = value;
        }

        public string DefaultName
        {
            get => defaultName;
            set => defaultName = value;
        }

        public bool IsInterval
        {
            get => isInterval;
            set => isInterval = value;
        }

        public bool IsBasic
        {
            get => isBasic;
            set => isBasic = value;
        }

        public bool IsIdentifier
        {
            get => isIdentifier;
            set => isIdentifier = value;
        }

        public bool FromDesigner
        {
            get => fromDesigner;
            set => fromDesigner = value;
        }

        public string ParentID
        {
            get => parentID;
            set => parentID = value;
        }

        public ParamGroupType DesignerGroupType
        {
            get => designerGroupType;
            set => designerGroupType = value;
        }

        public bool FromList
        {
            get => fromList;
            set => fromList = value;
        }

        /// <summary>
        /// Leaves every field at its default: null strings and caption, false flags and the zero
        /// value of both enums, so all content must come through the properties.
        /// </summary>
        public SourcePrmSettings()
        {
        }

        /// <summary>
        /// Sets only the five descriptive values; IsBasic, IsIdentifier, FromDesigner and FromList
        /// stay false and ParentID null until a With method runs.
        /// </summary>
        public SourcePrmSettings(SourcePrmType mappingType, string id, MultiCaption description, string defaultName, bool interval)
        {
            ID = id;
            DefaultName = defaultName;
            IsInterval = interval;
            Description = description;
            MappingType = mappingType;
        }

        public void WithBasic()
        {
            IsBasic = true;
        }

        /// <summary>
        /// Identifier entries always become list entries as well, since this turns on FromList
        /// through WithPrmsList.
        /// </summary>
        public void WithIdentifier()
        {
            IsIdentifier = true;
            WithPrmsList();
        }

        /// <summary>
        /// A second call overwrites all three values, and leaving out parentID resets any earlier
        /// ParentID to null.
        /// </summary>
        public void WithDesigner(ParamGroupType designerGroupType, string parentID = null)
        {
            FromDesigner = true;
            ParentID = parentID;
            DesignerGroupType = designerGroupType;
        }

        public void WithPrmsList()
        {
            FromList = true;
        }
    }
}
