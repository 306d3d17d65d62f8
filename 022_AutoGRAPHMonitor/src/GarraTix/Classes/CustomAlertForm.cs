using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraBars.Alerter;

namespace GarraTix.Classes
{
    public class CustomAlertForm : AlertForm
    {
        #region Instance

        /// <summary>
        /// Parameterless constructor that passes a placeholder location, control and info, for
        /// designer use.
        /// </summary>
        public CustomAlertForm() : base(new Point(0, 0), new AlertControl(), new AlertInfo("", "")) { }

        /// <summary>
        /// Override constructor that produces defaults Alerter form.
        /// </summary>
        public CustomAlertForm(Point location, IAlertControl control, AlertInfo info) : base(location, control, info) { }

        /// <summary>
        /// Override CreatePainter method allow to change painting render of form.
        /// </summary>
        protected override AlertPainter CreatePainter()
        {
            // Swaps in the painter that draws the colour and status image of CustomAlertInfo.
            return new CustomAlertPainter(this);
        }
        #endregion
    }
}
