using System;
using GarraTix;

namespace ZennoDor
{
    /// <summary>
    /// A named layout of the desktop that the scheme keeps in its list: the desktop's layout, its maximized
    /// document and, once saved from the desktop, its settings and documents (Settings, Modules).
    /// </summary>
    [Serializable]
    public class Layout : DesktopStore
    {
        public Layout() { }

        public Layout(StoreMultiCaption layoutCaption, string layoutString, string maximizeLayoutString, string maximizeActiveDocumentCaption)
            : base(null, false, null, layoutString, maximizeLayoutString, maximizeActiveDocumentCaption, layoutCaption)
        {
        }

        /// <summary>The layout's name (its individual caption), as the desktop menu shows and sorts it.</summary>
        public string Caption => LayoutCaption?.IndividualCaption;
    }
}
