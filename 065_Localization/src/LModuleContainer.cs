/*
 * Builds a module's localization tree from an XML element and merges another such tree into it.
 * The constructor sorts child elements into four dictionaries: ordinary children become user
 * controls, the UserControls, Forms and Fields wrappers go to parsing helpers, and
 * Settings.-prefixed elements become string settings. Merge then folds a second container's
 * dictionaries into these and totals what the helpers report.
 */
using System.Xml;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Localization
{
    /// <summary>
    /// A LControl container, in the WinForm this may be like FireDAO, FireSQL, etc.
    /// </summary>
    public class LModuleContainer : LControl
    {
        public string ModuleName { get; }
        public string Group { get; }
        public Dictionary<string, LModuleUserControl> Controls { get; } = new Dictionary<string, LModuleUserControl>();
        public Dictionary<string, LModuleUserControl> Forms { get; } = new Dictionary<string, LModuleUserControl>();
        public Dictionary<string, string> Settings { get; } = new Dictionary<string, string>();
        public Dictionary<string, object> Fields { get; } = new Dictionary<string, object>();

        #region XML reading

        internal LModuleContainer(XmlElement e) : base(e.Name, e.GetAttribute("Description") ?? "", null)
        {
            ModuleName = e.GetAttribute("ModuleName") ?? "";
            Group = e.GetAttribute("GroupName") ?? "";
            // Any child that is not one of the wrapper names and lacks the Settings. prefix is
            // treated as a user control keyed by its element name. A repeated name makes
            // Dictionary.Add throw.
            foreach (var c in e.ChildNodes.OfType<XmlElement>().Where(p => p.Name != "Fields" && p.Name != "UserControls" && p.Name != "Forms" && !p.Name.StartsWith("Settings."))) // A user-control that be consider as normal control
                Controls.Add(c.Name, new LModuleUserControl(c));

            e["UserControls"]?.parseControlsTo(Controls);
            e["Forms"]?.parseControlsTo(Forms);
            e["Fields"]?.parseFieldsTo(Fields);

            // Settings keep the full element name, prefix included, as the key, and elements
            // lacking a Text attribute are skipped.
            foreach (var field in e.ChildNodes.OfType<XmlElement>().Where(p => p.Name.StartsWith("Settings.") && p.HasAttribute("Text")))
                Settings.Add(field.Name, field.GetAttribute("Text"));
        }

        #endregion
        #region merge

        internal int Merge(LModuleContainer from)
        {
            var count = 0;
            // The result is the sum of the four merge counts.
            count += Controls.merge(from.Controls, "UserControl");
            count += Settings.merge(from.Settings, "Setting");
            count += Forms.merge(from.Forms, "Forms");
            count += Fields.merge(from.Fields, "Fields");
            return count;
        }

        #endregion

        public override string ToString() => string.Format("{0}, Controls/Forms={1}/{2}, Fields={3}, Settings={4}", base.ToString(), Controls.Count, Forms.Count, Fields.Count, Settings.Count);
    }
}
