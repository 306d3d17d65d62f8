/*
 * Reads a designer-authored user control or form from XML and merges another instance's controls
 * and fields into its own. The Fields child is parsed as fields, and every other child element is
 * parsed as controls.
 */
using Newtonsoft.Json;
using System.Xml;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Localization
{
    /// <summary>
    /// A UserControl or a Form that be authored in the interface editing/designer mode (Visual Studio), not in the source.
    /// </summary>
    public class LModuleUserControl : LControl
    {
        public Dictionary<string, LControl> Controls { get; } = new Dictionary<string, LControl>();
        public Dictionary<string, object> Fields { get; } = new Dictionary<string, object>();

        #region XML reading

        internal LModuleUserControl(XmlElement e) : base(e)
        {
            e["Fields"]?.parseFieldsTo(Fields);
            // Each non-Fields child element is handed to the control parser, so several children
            // can feed the same Controls dictionary.
            foreach (var c in e.ChildNodes.OfType<XmlElement>().Where(p => p.Name != "Fields"))
                c.parseControlsTo(Controls);
        }

        #endregion
        #region merge

        internal int Merge(LModuleUserControl from)
        {
            var count = 0;
            // Returns the sum of both merge counts.
            count += Controls.merge(from.Controls, "Control");
            count += Fields.merge(from.Fields, "Fields");
            return count;
        }

        #endregion

        public override string ToString() => string.Format("{0}, Controls={1}, Fields={2}", base.ToString(), Controls.Count, Fields.Count);
    }
}
