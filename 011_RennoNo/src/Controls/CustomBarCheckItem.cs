using DevExpress.XtraBars;
using System.ComponentModel;

namespace RennoNo.Controls
{
    /// <summary>
    /// A bar check item whose visibility can follow its Enabled property.
    /// </summary>
    public class CustomBarCheckItem : BarCheckItem
    {
        private bool _linkEnabledVisibility = true;

        /// <summary>
        /// Constructor of CustomBarCheckItem object.
        /// </summary>
        public CustomBarCheckItem()
        {
        }

        /// <summary>
        /// Gets and sets link's Enabled property and adopt visibility.
        /// </summary>
        public override bool Enabled
        {
            get => base.Enabled;
            set
            {
                base.Enabled = value;

                // When the flag is false, Enabled changes leave Visibility untouched. Turning the
                // flag on later does not resync visibility until Enabled is set again.
                if (LinkEnabledVisibility)
                {
                    // This reads back the getter rather than using value, so visibility follows
                    // what the base class actually stored.
                    Visibility = Enabled ? BarItemVisibility.Always : BarItemVisibility.Never;
                }
            }
        }

        /// <summary>
        /// Gets and sets the adoption of link's visibility to its Enabled property.
        /// </summary>
        [DefaultValue(true), Browsable(true)]
        public virtual bool LinkEnabledVisibility
        {
            get => _linkEnabledVisibility;
            set => _linkEnabledVisibility = value;
        }
    }
}
