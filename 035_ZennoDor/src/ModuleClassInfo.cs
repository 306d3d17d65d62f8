/*
 * Holds the metadata of one module class: its display name, group, description, type and source
 * file. The constructor builds these from a ModuleInfoAttribute and seeds a caption table for each
 * element type. translate can then override them from an XML "Module" element, passing each
 * per-setting Text attribute to setSettingsDescriptions, which stores it under the current locale.
 * getSettingsDescriptions reads a stored caption back and splits it into lines. Instances sort by
 * group name ignoring case, then by module name with case.
 */
using System.Xml;
using System.Reflection;
using System.Collections.Generic;

using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using System;
using GarraTix.Classes;
using DryIoc;

namespace ZennoDor
{

    /// <summary>
    /// Serves as both the compared item and a comparer, so one instance can be handed to a sort as
    /// its IComparer.
    /// </summary>
    public sealed class ModuleClassInfo : IComparer<ModuleClassInfo>, IComparable<ModuleClassInfo>
    {
        /// <summary>
        /// Display name; for any module type other than Command it is wrapped in square brackets,
        /// and translate may replace it.
        /// </summary>
        public string ModuleName;
        public string GroupName;
        public string Description;

        /// <summary>
        /// Captions per element type, then per setting; each MultiCaption keeps one text per locale
        /// in its TranslateTable.
        /// </summary>
        internal SortedDictionary<ElementType, SortedDictionary<SettingsType, MultiCaption>> CaptionCData;

        public ModuleInfoAttribute Attribute;
        public ModuleType moduleType;

        public Type Type;

        // The identity of the class: its type's GUID.
        public Guid GUID => Type.GUID;

        // The kind of module the class makes (Normal for an ordinary one).
        public ModuleType ParentModuleType => moduleType;
        public string FileName;
        public string TypeName;
        public string TypeFullName;
        public Assembly Assembly;

        public object node;
        public System.Xml.XmlElement xmlElement;

        public SortedDictionary<SettingsSheetInfo, SecurityLevel> SecurityLevels;

        /// <summary>
        /// Holds the characters of Environment.NewLine, used as separators when a caption is split
        /// into lines.
        /// </summary>
        private static readonly char[] CRLF = Environment.NewLine.ToCharArray();

        /// <summary>
        /// Name of the attribute that holds the caption text on each setting node read by
        /// translate.
        /// </summary>
        private const string TEXT = "Text";

        /// <summary>
        /// Delegates to x.CompareTo, so sorting through the comparer and through IComparable gives
        /// the same order.
        /// </summary>
        public int Compare(ModuleClassInfo x, ModuleClassInfo y)
        {
            return x.CompareTo(y);
        }

        public int CompareTo(ModuleClassInfo other)
        {
            // The group decides first and case is ignored, so "Audio" and "audio" count as the
            // same group.
            int compare = string.Compare(GroupName, other.GroupName, true);

            if (compare == 0)
                compare = string.Compare(ModuleName, other.ModuleName, false);

            return compare;
        }

        public  ModuleClassInfo(ModuleInfoAttribute Attribute, ModuleType moduleType, Type Type, Assembly Assembly, Assembly ExecutingAssembly)
        {
            // Example: a module named "Filter" of a non-Command type is shown as "[Filter]"; a
            // Command keeps "Filter".
            this.ModuleName = moduleType == ModuleType.Command ? Attribute.ModuleName : "[" + Attribute.ModuleName + "]";

            this.Type = Type;

            // A file name is only recorded for classes loaded from some other assembly; for the
            // executing assembly FileName stays null.
            if (Assembly != ExecutingAssembly)
            {
                this.FileName = Assembly.Location;

                // Example: "...\Mod.dll" becomes "...\Mod.py", so the name points at the script
                // file next to the assembly, not at the DLL.
                if (this.FileName.EndsWith(".dll", StringComparison.InvariantCultureIgnoreCase))
                    this.FileName = this.FileName.Substring(0, this.FileName.Length - 4) + ".py";

                // The path is then turned into one relative to the shell folder by the helper.
                this.FileName = ZennoDor.Extenders.OtherExtenders.getRelativeFileName(this.FileName, GlobalSettings.shellFolder, true);
            }

            this.moduleType = moduleType;

            this.GroupName = Attribute.GroupName;

            this.TypeName = Attribute.TypeName;

            this.Attribute = Attribute;

            // Needs GroupName and TypeName, which are set just above, so these assignments must
            // stay before this line; without a group the full name is the bare TypeName.
            this.TypeFullName = string.IsNullOrWhiteSpace(GroupName) ? TypeName : ModuleInfoAttribute.ToKey(GroupName) + "." + TypeName;

            this.Assembly = Assembly;

            this.Description = Attribute.Description;

            // Every element type that setSettingsDescriptions may be called with needs an entry
            // here, because it indexes this table directly and would throw KeyNotFoundException
            // for any other type.
            CaptionCData = new SortedDictionary<ElementType, SortedDictionary<SettingsType, MultiCaption>>();

            this.CaptionCData.Add(ElementType.Axis, new SortedDictionary<SettingsType, MultiCaption>());

            this.CaptionCData.Add(ElementType.Channel, new SortedDictionary<SettingsType, MultiCaption>());

            this.CaptionCData.Add(ElementType.Domain, new SortedDictionary<SettingsType, MultiCaption>());

            this.CaptionCData.Add(ElementType.LED, new SortedDictionary<SettingsType, MultiCaption>());

            this.CaptionCData.Add(ElementType.Points, new SortedDictionary<SettingsType, MultiCaption>());

            this.CaptionCData.Add(ElementType.Range, new SortedDictionary<SettingsType, MultiCaption>());
        }

        /// <summary>
        /// Translate the xmlNode.  This should be an XmlElement of type "Module"
        /// </summary>
        /// <param name="xmlNode"></param>
        public void translate(XmlNode xmlNode)
        {
            // The element is kept even when nothing in it changes a value; a node that is not an
            // XmlElement leaves the field null and changes nothing else.
            this.xmlElement = xmlNode as XmlElement;

            if (xmlElement == null)
                return;

            // GetAttribute returns an empty string for a missing attribute, so the whitespace
            // check below keeps the attribute's value whenever the XML leaves a field out.
            string value = xmlElement.GetAttribute("Name");

            if (!string.IsNullOrWhiteSpace(value))
                ModuleName = moduleType == ModuleType.Command ? value : "[" + value + "]";

            // A group name from the XML is only taken when the attribute already gave this class a
            // group, so a module without a group stays ungrouped.
            if (!string.IsNullOrWhiteSpace(GroupName))
            {
                string value2 = xmlElement.GetAttribute("GroupName");

                if (!string.IsNullOrWhiteSpace(value2))
                    GroupName = value2;
            }

            value = xmlElement.GetAttribute("Description");

            if (!string.IsNullOrWhiteSpace(value))
                Description = value;

            System.Xml.XmlElement node;
            string Text;

            // Each block below reads the Text attribute of one Element/Setting child and stores it
            // under the current locale; for Axis only SubsystemLabel and MinimumValue are read,
            // for the other types four settings each.
            node = xmlElement.SelectSingleNode("Axis/SubsystemLabel") as System.Xml.XmlElement;
            if (node != null)
            {
                Text = node.GetAttribute(TEXT);

                if (!string.IsNullOrWhiteSpace(Text))
                    setSettingsDescriptions(ElementType.Axis, SettingsType.SubsystemLabel, Text);
            }

            node = xmlElement.SelectSingleNode("Axis/MinimumValue") as System.Xml.XmlElement;
            if (node != null)
            {
                Text = node.GetAttribute(TEXT);

                if (!string.IsNullOrWhiteSpace(Text))
                    setSettingsDescriptions(ElementType.Axis, SettingsType.MinimumValue, Text);
            }

            node = xmlElement.SelectSingleNode("Channel/SubsystemLabel") as System.Xml.XmlElement;
            if (node != null)
            {
                Text = node.GetAttribute(TEXT);

                if (!string.IsNullOrWhiteSpace(Text))
                    setSettingsDescriptions(ElementType.Channel, SettingsType.SubsystemLabel, Text);
            }

            node = xmlElement.SelectSingleNode("Channel/MinimumValue") as System.Xml.XmlElement;
            if (node != null)
            {
                Text = node.GetAttribute(TEXT);

                if (!string.IsNullOrWhiteSpace(Text))
                    setSettingsDescriptions(ElementType.Channel, SettingsType.MinimumValue, Text);
            }

            node = xmlElement.SelectSingleNode("Channel/MaximumValue") as System.Xml.XmlElement;
            if (node != null)
            {
                Text = node.GetAttribute(TEXT);

                if (!string.IsNullOrWhiteSpace(Text))
                    setSettingsDescriptions(ElementType.Channel, SettingsType.MaximumValue, Text);
            }

            node = xmlElement.SelectSingleNode("Channel/Description") as System.Xml.XmlElement;
            if (node != null)
            {
                Text = node.GetAttribute(TEXT);

                if (!string.IsNullOrWhiteSpace(Text))
                    setSettingsDescriptions(ElementType.Channel, SettingsType.Description, Text);
            }

            node = xmlElement.SelectSingleNode("Domain/SubsystemLabel") as System.Xml.XmlElement;
            if (node != null)
            {
                Text = node.GetAttribute(TEXT);

                if (!string.IsNullOrWhiteSpace(Text))
                    setSettingsDescriptions(ElementType.Domain, SettingsType.SubsystemLabel, Text);
            }

            node = xmlElement.SelectSingleNode("Domain/MinimumValue") as System.Xml.XmlElement;
            if (node != null)
            {
                Text = node.GetAttribute(TEXT);

                if (!string.IsNullOrWhiteSpace(Text))
                    setSettingsDescriptions(ElementType.Domain, SettingsType.MinimumValue, Text);
            }

            node = xmlElement.SelectSingleNode("Domain/MaximumValue") as System.Xml.XmlElement;
            if (node != null)
            {
                Text = node.GetAttribute(TEXT);

                if (!string.IsNullOrWhiteSpace(Text))
                    setSettingsDescriptions(ElementType.Domain, SettingsType.MaximumValue, Text);
            }

            node = xmlElement.SelectSingleNode("Domain/Description") as System.Xml.XmlElement;
            if (node != null)
            {
                Text = node.GetAttribute(TEXT);

                if (!string.IsNullOrWhiteSpace(Text))
                    setSettingsDescriptions(ElementType.Domain, SettingsType.Description, Text);
            }

            node = xmlElement.SelectSingleNode("LED/SubsystemLabel") as System.Xml.XmlElement;
            if (node != null)
            {
                Text = node.GetAttribute(TEXT);

                if (!string.IsNullOrWhiteSpace(Text))
                    setSettingsDescriptions(ElementType.LED, SettingsType.SubsystemLabel, Text);
            }

            node = xmlElement.SelectSingleNode("LED/MinimumValue") as System.Xml.XmlElement;
            if (node != null)
            {
                Text = node.GetAttribute(TEXT);

                if (!string.IsNullOrWhiteSpace(Text))
                    setSettingsDescriptions(ElementType.LED, SettingsType.MinimumValue, Text);
            }

            node = xmlElement.SelectSingleNode("LED/MaximumValue") as System.Xml.XmlElement;
            if (node != null)
            {
                Text = node.GetAttribute(TEXT);

                if (!string.IsNullOrWhiteSpace(Text))
                    setSettingsDescriptions(ElementType.LED, SettingsType.MaximumValue, Text);
            }

            node = xmlElement.SelectSingleNode("LED/Description") as System.Xml.XmlElement;
            if (node != null)
            {
                Text = node.GetAttribute(TEXT);

                if (!string.IsNullOrWhiteSpace(Text))
                    setSettingsDescriptions(ElementType.LED, SettingsType.Description, Text);
            }

            node = xmlElement.SelectSingleNode("Points/SubsystemLabel") as System.Xml.XmlElement;
            if (node != null)
            {
                Text = node.GetAttribute(TEXT);

                if (!string.IsNullOrWhiteSpace(Text))
                    setSettingsDescriptions(ElementType.Points, SettingsType.SubsystemLabel, Text);
            }

            node = xmlElement.SelectSingleNode("Points/MinimumValue") as System.Xml.XmlElement;
            if (node != null)
            {
                Text = node.GetAttribute(TEXT);

                if (!string.IsNullOrWhiteSpace(Text))
                    setSettingsDescriptions(ElementType.Points, SettingsType.MinimumValue, Text);
            }

            node = xmlElement.SelectSingleNode("Points/MaximumValue") as System.Xml.XmlElement;
            if (node != null)
            {
                Text = node.GetAttribute(TEXT);

                if (!string.IsNullOrWhiteSpace(Text))
                    setSettingsDescriptions(ElementType.Points, SettingsType.MaximumValue, Text);
            }

            node = xmlElement.SelectSingleNode("Points/Description") as System.Xml.XmlElement;
            if (node != null)
            {
                Text = node.GetAttribute(TEXT);

                if (!string.IsNullOrWhiteSpace(Text))
                    setSettingsDescriptions(ElementType.Points, SettingsType.Description, Text);
            }

            node = xmlElement.SelectSingleNode("Range/SubsystemLabel") as System.Xml.XmlElement;
            if (node != null)
            {
                Text = node.GetAttribute(TEXT);

                if (!string.IsNullOrWhiteSpace(Text))
                    setSettingsDescriptions(ElementType.Range, SettingsType.SubsystemLabel, Text);
            }

            node = xmlElement.SelectSingleNode("Range/MinimumValue") as System.Xml.XmlElement;
            if (node != null)
            {
                Text = node.GetAttribute(TEXT);

                if (!string.IsNullOrWhiteSpace(Text))
                    setSettingsDescriptions(ElementType.Range, SettingsType.MinimumValue, Text);
            }

            node = xmlElement.SelectSingleNode("Range/MaximumValue") as System.Xml.XmlElement;
            if (node != null)
            {
                Text = node.GetAttribute(TEXT);

                if (!string.IsNullOrWhiteSpace(Text))
                    setSettingsDescriptions(ElementType.Range, SettingsType.MaximumValue, Text);
            }

            node = xmlElement.SelectSingleNode("Range/Description") as System.Xml.XmlElement;
            if (node != null)
            {
                Text = node.GetAttribute(TEXT);

                if (!string.IsNullOrWhiteSpace(Text))
                    setSettingsDescriptions(ElementType.Range, SettingsType.Description, Text);
            }
        }

        /// <summary>
        /// Creates the caption entry on first use and then sets the text for one locale; a second
        /// call with the same locale overwrites the earlier text.
        /// </summary>
        public void setSettingsDescriptions(ElementType elementType, SettingsType settingsType, string text, string locale = null)
        {
            // The local variable shares its name with the field, so here the field is only reached
            // through this.
            if (!this.CaptionCData[elementType].TryGetValue(settingsType, out MultiCaption CaptionCData))
            {
                // A new caption starts with an empty locale table, UseIndividualCaption set to
                // true and no individual caption.
                CaptionCData = new MultiCaption()
                {
                    TranslateTable = new SortedDictionary<string, string>(), 
                    UseIndividualCaption = true,
                    IndividualCaption = null
                };

                this.CaptionCData[elementType].Add(settingsType, CaptionCData);
            }

            // When no locale is passed, the current one is resolved from the container at this
            // point.
            CaptionCData.TranslateTable[locale ?? Locale] = text;
        }

        /// <summary>
        /// Returns null when the element type or setting has no entry, when the entry is null or
        /// when its Caption is null; otherwise it returns one string per line.
        /// </summary>
        public string[] getSettingsDescriptions(ElementType elementType, SettingsType settingsType)
        {
            // TryGetValue is used here and not the indexer, so unknown element types give null
            // instead of an exception.
            if (!this.CaptionCData.TryGetValue(elementType, out var captions) || !captions.TryGetValue(settingsType, out MultiCaption CaptionCData))
                return null;
            
            if (CaptionCData == null)
                return null;

            string result = CaptionCData.Caption;

            // Splits on each newline character and drops empty pieces; where NewLine is "\r\n",
            // "Min\r\n\r\nMax" gives ["Min", "Max"].
            return result?.Split(CRLF, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Resolved from GlobalSettings.Container in its current scope each time it is read, so a
        /// change of locale in the container shows in the next call.
        /// </summary>
        private string Locale => GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale;
    }
}
