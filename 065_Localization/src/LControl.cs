/*
 * Holds the name, display text and optional tooltip of one localizable control, built either from
 * an XML element or from explicit values.
 */
using System.Xml;

namespace Localization
{
    public class LControl
    {
        public string Name { get; }
        public string Text { get; }
        public string Tooltip { get; }

        /// <summary>
        /// The element's tag name becomes Name and its Text attribute becomes the text; no tooltip
        /// is read, so Tooltip stays null.
        /// </summary>
        internal LControl(XmlElement e) 
            : this(e.Name, e.GetAttribute("Text") ?? "")
        {
        }
        internal LControl(string name, string text, string tooltip = null)
        {
            Name = name;
            Text = text;
            Tooltip = tooltip;
        }
        public override string ToString() => Name + ": " + Text;
    }
}
