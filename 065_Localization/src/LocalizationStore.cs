/*
 * Holds one parsed localization document: display name, modules, shell fields, members, forms and
 * web field groups, each kept as a dictionary. The constructor reads a Program element for the
 * shell and web sections, then builds a module container for each child of the Modules node.
 * Loading from a file or stream turns off external resolution before parsing. Merge folds another
 * store in without replacing existing keys and counts what it added, and ToString summarizes the
 * counts.
 */
using Newtonsoft.Json;
using System.IO;
using System.Linq;
using System.Xml;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Localization
{
    public class LocalizationStore
    {
        internal const string XNODE_MEMBERS = "Members";
        internal const string XNODE_FIELDS = "Fields";
        internal const string XNODE_FORMS = "Forms";
        internal const string XNODE_MODULES = "Modules";
        internal const string XNODE_MODULE = "Module";
        internal const string XNODE_CONTROL = "Control";
        internal const string XNODE_USER_CONTROL = "UserControl";
        internal const string XNODE_USER_CONTROLS = "UserControls";

        #region Load from file or stream

        public static LocalizationStore FromFile(string fileName)
        {
            XmlDocument e = new XmlDocument();
            // A null XmlResolver stops the parser from fetching external entities or DTDs that the
            // document refers to.
            e.XmlResolver = null;
            e.Load(fileName);
            return new LocalizationStore(e);
        }
        public static LocalizationStore FromStream(Stream stm)
        {
            XmlDocument e = new XmlDocument();
            e.XmlResolver = null;
            e.Load(stm);
            return new LocalizationStore(e);
        }

        #endregion

        public string DisplayName { get; set; } = "";
        public Dictionary<string, LModuleContainer> Modules { get; set; }
            = new Dictionary<string, LModuleContainer>();
        public Dictionary<string, object> Fields { get; set; }
            = new Dictionary<string, object>();
        public Dictionary<string, LPropertyMethods> Members { get; set; }
            = new Dictionary<string, LPropertyMethods>();
        public Dictionary<string, LModuleUserControl> Forms { get; set; }
            = new Dictionary<string, LModuleUserControl>();

        /// <summary>
        /// Keyed by each child tag of WebLocalization; each group holds fields parsed the same way
        /// as shell fields.
        /// </summary>
        public Dictionary<string, Dictionary<string, object>> Web { get; set; }
            = new Dictionary<string, Dictionary<string, object>>();

        public LocalizationStore(XmlDocument e)
        {
            // Enumerating the document yields its top-level nodes, so Program is only found as the
            // root element.
            var program = e.OfType<XmlElement>().FirstOrDefault(p => p.Name == "Program");
            XmlElement modulesNode = null;

            if (program != null)
            {
                DisplayName = program["Parameters"]?.GetAttribute("DisplayName") ?? "";

                var shell = program["Shell"];

                // Modules is looked for under Shell first and then under the root element. When
                // Program exists, finding neither throws; without Program the store simply ends up
                // with no modules.
                modulesNode = shell?["Modules"];
                if (modulesNode == null)
                    modulesNode = e.DocumentElement?["Modules"];

                if (modulesNode == null)
                    throw new InvalidDataException("Can't find 'Modules' node");

                // The shell is parsed only after the Modules check, so a missing Modules node
                // stops the constructor before any shell parsing.
                if (shell != null)
                    parseShell(shell);

                var xWeb = program["WebLocalization"];
                if (xWeb != null)
                    parseWeb(xWeb);
            }
            else
            { // No 'Program' node: modules are taken from the root element
                modulesNode = e.DocumentElement?["Modules"];
            }

            if (modulesNode != null)
            {
                foreach (XmlElement mod in modulesNode.ChildNodes.OfType<XmlElement>())
                {
                    // Keys are the container's Name, so a duplicate name makes Add throw.
                    var container = new LModuleContainer(mod);
                    Modules.Add(container.Name, container);
                }
            }
        }
        private void parseShell(XmlElement xShell)
        {
            var xFields = xShell["Fields"];
            if (xFields != null)
                xFields.parseFieldsTo(Fields);
            var xForms = xShell["Forms"];
            if (xForms != null)
                xForms.parseControlsTo(Forms);

            var xMembers = xShell["Members"];
            if (xMembers != null)
                Members = xMembers.OfType<XmlElement>()
                                .ToDictionary(p => p.Name, p => new LPropertyMethods(p));
        }
        private void parseWeb(XmlElement xWeb)
        {
            foreach (var groupNode in xWeb.ChildNodes.OfType<XmlElement>())
            {
                var dic = new Dictionary<string, object>();
                groupNode.parseFieldsTo(dic);
                Web.Add(groupNode.Name, dic);
            }
        }

        /// <summary>
        /// Get all values from 'from' store to this one, skipping keys already present
        /// </summary>
        public int Merge(LocalizationStore from)
        {
            // For example, if from has modules A and B and this store has A, only B is added and
            // the count rises by 1; each category adds to the total the same way.
            int result = 0;

            result += Modules.merge(from.Modules, XNODE_MODULE);
            result += Members.merge(from.Members, XNODE_MEMBERS);
            result += Forms.merge(from.Forms, XNODE_FORMS);
            result += Fields.merge(from.Fields, XNODE_FIELDS);
            result += Web.merge(from.Web, XNODE_FIELDS);

            return result;
        }
        public override string ToString()
        {
            int am = 0, ap = 0;
            if (Members.Any())
            {
                // The sums require every member's Methods and Properties arrays to be non-null.
                am = Members.Sum(p => p.Value.Methods.Length);
                ap = Members.Sum(p => p.Value.Properties.Length);
            }
            return $"Modules={Modules.Count}, Forms={Forms.Count}, Fields={Fields.Count}, " +
                $"Members={Members.Count} (Methods/Properties={am}/{ap})";
        }
    }
}
