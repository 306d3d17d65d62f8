using System.Drawing;

using GarraTix;

namespace AutoGRAPHMsgManager
{
    /// <summary>
    /// Settings for viewing recorded messages
    /// </summary>
    public sealed class ViewSettings : IAutoGRAPHSettings
    {
        /// <summary>
        /// The names of the properties as they should appear in the settings
        /// editing form.
        /// </summary>
        public string[] Descriptions => null;

        /// <summary>
        /// Gets the 32x32 image that represents these settings. It should
        /// include transparent pixels for showing properly when an unselected
        /// tree node appears on top of a highlighted tree node that is
        /// selected. If this value is null then no image appears in the tree
        /// node.
        /// </summary>
        public Image Image => null;

        /// <summary>
        /// Whether to hide recorded messages that have been read
        /// </summary>
        public bool HideRead { get; set; }

        /// <summary>
        /// Whether to hide recorded messages that are overdue
        /// </summary>
        public bool HideOverdue { get; set; }
    }

}
