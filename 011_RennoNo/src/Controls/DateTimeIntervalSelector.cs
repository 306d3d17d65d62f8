using System;

namespace RennoNo.Controls
{
    /// <summary>
    /// A control for selecting a start and end date/time, entered by hand or taken from a list of presets.
    /// </summary>
    public partial class DateTimeIntervalSelector : System.Windows.Forms.UserControl, DevExpress.Utils.Controls.IXtraResizableControl
    {
        /// <summary>
        /// Initializes the control and binds the preset list to the preset selector.
        /// </summary>
        public DateTimeIntervalSelector() {
            // Subscribed before InitializeComponent so later edits to the shared date and time
            // settings are copied to both editors; the initial copy happens on Load.
            this.PropertiesDate.PropertiesChanged += CheckDateTime;
            this.PropertiesTime.PropertiesChanged += CheckTime;
            this.InitializeComponent();

            // Created after InitializeComponent, so the preset list is empty until AddPreset is
            // called. Load selects index 0, so the first preset added becomes the default.
            this._intervalPresets = new System.ComponentModel.BindingList<GarraTix.LookUpEditItem>();
            this.lookUpEdit_IntervalPreset.Properties.DataSource = this._intervalPresets;
        }
    }

    /// <summary>
    /// A preset that leaves the interval to be entered by the user.
    /// </summary>
    public sealed class UserDefinedDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        /// <summary>
        /// Creates the preset.
        /// </summary>
        public UserDefinedDateTimeIntervalPreset() { }

        /// <summary>
        /// Supplies no interval.
        /// </summary>
        /// <returns>Always <c>false</c>.</returns>
        public bool SetDateTimeInterval(System.DateTimeKind kind, out System.DateTime currentStartDateTime, out System.DateTime currentEndDateTime) {
            // Returning false tells ApplyPreset to keep the current fields, so these values are
            // never shown.
            currentStartDateTime = System.DateTime.MinValue;
            currentEndDateTime = System.DateTime.MinValue;
            return false;
        }
    }

    /// <summary>
    /// A preset that covers the last hour up to now.
    /// </summary>
    public class LastHourDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        /// <summary>
        /// Creates the preset.
        /// </summary>
        public LastHourDateTimeIntervalPreset() { }

        /// <summary>
        /// Supplies the interval from one hour ago until now, in local time or UTC depending on <paramref name="kind"/>.
        /// </summary>
        /// <returns>Always <c>true</c>.</returns>
        public bool SetDateTimeInterval(System.DateTimeKind kind, out System.DateTime currentStartDateTime, out System.DateTime currentEndDateTime) {
            // Any kind other than Local, including Unspecified, uses UTC.
            currentEndDateTime = kind == DateTimeKind.Local ? System.DateTime.Now : System.DateTime.UtcNow;
            // Example: end 14:30:00.000 gives start 13:30:00.000; in inclusive mode the selector
            // then shows the end as 14:29:59.999.
            currentStartDateTime = currentEndDateTime.AddHours(-1);
            return true;
        }
    }
}
