using System;

namespace JallaDex.UI
{
    // The code file of ucModuleCommonPrm (not in the code): its Load handler, which shows the settings the
    // page was given (GetControlSettings) on its controls.
    public partial class ucModuleCommonPrm
    {
        private void ucModuleCommonPrm_Load(object sender, EventArgs e)
        {
            // The wheel checks stand by direction: -1 backward, 1 forward (0 has none).
            var wheel = settings.directionMouseWheel + 1;
            if (wheel >= 0 && wheel < directionMouseWheelChecks.Length && directionMouseWheelChecks[wheel] != null)
                directionMouseWheelChecks[wheel].Checked = true;
            setVectorZoomStep.Value = settings.stepVectorZoom;
            var view = (int)settings.viewLookUp;
            if (view >= 0 && view < viewLookUpChecks.Length)
                viewLookUpChecks[view].Checked = true;
        }
    }
}
