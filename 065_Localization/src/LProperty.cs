/*
 * Holds one localized member read from XML, taking its name, text and tooltip from the Name, Text
 * and ToolTipText attributes.
 */
using System.Xml;
using System.Linq;

namespace Localization
{
    public class LProperty
    {
        public string Name { get; }
        public string Text { get; }
        public string Tooltip { get; }

        #region XML reading

        internal LProperty(XmlElement from)
        {
            Name = from.GetAttribute("Name") ?? "";
            Text = from.GetAttribute("Text") ?? "";
            Tooltip = from.GetAttribute("ToolTipText") ?? "";
        }

        #endregion

        public override string ToString() => Name + ": " + Text;
    }
}
