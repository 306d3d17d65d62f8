using System.ComponentModel;
using DevExpress.XtraBars.Alerter;

namespace GarraTix.Classes
{
    /// <summary>
    /// AlertControl that creates CustomAlertForm windows.
    /// </summary>
    public class CustomAlertControl : AlertControl
    {
        #region Instance
        /// <summary>
        /// Designer constructor with no container.
        /// </summary>
        public CustomAlertControl() { }

        public CustomAlertControl(IContainer container) : base(container) { }

        /// <summary>
        /// Override method of base class AlertControl.
        /// Need for customize AlertForm.
        /// </summary>
        protected override AlertForm CreateAlertForm(System.Drawing.Point location, AlertControl control, AlertInfo info)
        {
            // Alert popups from this control always use the custom form, and so the custom
            // background painter.
            return new CustomAlertForm(location, control, info);
        }
        #endregion
    }
}
