/*
 * Edits a GFStyleSettings style: line color, line width, fill color and fill alpha, where alpha is
 * shown both on a 0–255 trackbar and as a 0–100 percent spin kept in step. GetControlSettings
 * splits the stored fill color into its alpha, which goes to the trackbar, and an opaque color,
 * which goes to the picker. SetControlSettings rebuilds the colors from the editors and writes
 * them back, with a new ID, only when something differs.
 */
using GarraTix.UI;
using ModuleControl = GarraTix.ModuleControl;
using ControlSettingsEventArgs = GarraTix.ControlSettingsEventArgs;
using ZennoDor.Modules.DeviceDataHandler;
using System;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpComOptGFStyleSheet : ModuleControl
    {
        public DeviceDataHandlerGrpComOptGFStyleSheet()
        {
            InitializeComponent();
        }
        private void DeviceDataHandlerGrpComOptGFStyleSheet_Load(object sender, EventArgs e)
        {
        }
        private void spinEditLineWidth_EditValueChanged(object sender, EventArgs e)
        {
            trackbarOpacity.EditValueChanged -= trackbarOpacity_EditValueChanged;
            // Converts percent to alpha with integer math, so 50 gives 50*255/100 = 127. The
            // trackbar handler is detached so this change does not call back into this handler.
            trackbarOpacity.Value = Convert.ToInt32(spinEditWidth.Value) * 255 / 100;
            trackbarOpacity.EditValueChanged += trackbarOpacity_EditValueChanged;
        }
        private void trackbarOpacity_EditValueChanged(object sender, EventArgs e)
        {
            spinEditWidth.EditValueChanged -= spinEditLineWidth_EditValueChanged;
            // Converts alpha back to percent, so 128 gives 12800/255 ≈ 50.2; the spin edit uses an
            // integer mask.
            spinEditWidth.Value = Convert.ToDecimal((trackbarOpacity.Value * 100d) / 255);
            spinEditWidth.EditValueChanged += spinEditLineWidth_EditValueChanged;
        }
        private void DeviceDataHandlerGrpComOptGFStyleSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            var objCSharpToDelphiPoundSettings = e.SettingsObject as GFStyleSettings;
            if (objCSharpToDelphiPoundSettings != null)
            {
                // The trackbar value replaces the picker color's alpha.
                var fillColor = System.Drawing.Color.FromArgb(trackbarOpacity.Value, ((System.Drawing.Color)colorpickEditFillColor.EditValue));
                int fillColorARGB = fillColor.ToArgb();
                var lineColor = ((System.Drawing.Color)colorpickEditLineColor.EditValue);
                int lineColorARGB = lineColor.ToArgb();
                // The line width comes from spinEditMargin, limited to 1–10, not from the percent
                // spin.
                int lineWidth = Convert.ToInt32(spinEditMargin.Value);
                // The colors are compared as ARGB ints, so a change in alpha alone counts; an
                // unchanged style keeps its ID.
                if ((fillColorARGB != objCSharpToDelphiPoundSettings.Style.FillColor.ToArgb()) || (lineColorARGB != objCSharpToDelphiPoundSettings.Style.LineColor.ToArgb()) || (lineWidth != objCSharpToDelphiPoundSettings.Style.LineWidth))
                {
                    objCSharpToDelphiPoundSettings.Style.ID = Guid.NewGuid();
                    objCSharpToDelphiPoundSettings.Style.FillColor = fillColor;
                    objCSharpToDelphiPoundSettings.Style.LineColor = lineColor;
                    objCSharpToDelphiPoundSettings.Style.LineWidth = lineWidth;
                }
            }
        }
        private void DeviceDataHandlerGrpComOptGFStyleSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            var objCSharpToDelphiPoundSettings = e.SettingsObject as GFStyleSettings;
            if (objCSharpToDelphiPoundSettings != null)
            {
                colorpickEditLineColor.EditValue = objCSharpToDelphiPoundSettings.Style.LineColor;
                spinEditMargin.Value = Convert.ToDecimal(objCSharpToDelphiPoundSettings.Style.LineWidth);
                System.Drawing.Color fillColor = objCSharpToDelphiPoundSettings.Style.FillColor;
                // The trackbar handler is still attached here, so the percent spin follows the
                // loaded alpha.
                trackbarOpacity.Value = fillColor.A;
                colorpickEditFillColor.EditValue = System.Drawing.Color.FromArgb(255, fillColor);
            }
        }
    }
}
