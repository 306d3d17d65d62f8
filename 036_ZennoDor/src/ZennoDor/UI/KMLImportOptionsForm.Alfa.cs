using System;

namespace ZennoDor.UI
{
    public partial class KMLImportOptionsForm
    {
        /// <summary>The fill's opacity slider (0-255) shows its value in the percent box (the box's own handler does the
        /// reverse), without the box's change coming back to the slider.</summary>
        void tbAlfa_EditValueChanged(object sender, EventArgs e)
        {
            this.txbAlfa.EditValueChanged -= txbAlfa_EditValueChanged;
            txbAlfa.Value = Convert.ToDecimal(tbAlfa.Value * 100 / 255);
            this.txbAlfa.EditValueChanged += txbAlfa_EditValueChanged;
        }
    }
}
