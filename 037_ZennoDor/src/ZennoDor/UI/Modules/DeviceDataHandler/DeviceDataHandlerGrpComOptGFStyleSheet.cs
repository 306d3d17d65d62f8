/*
 * Edits a style's fill colour with alpha, its line colour and its line width. GetControlSettings
 * splits the stored ARGB fill into an alpha on the trackbar and an opaque colour in the picker.
 * SetControlSettings joins them back and writes all three values only when one of them differs.
 * The percent spin edit drives the 0–255 trackbar.
 */
using System;
using System.Drawing;
using GarraTix.UI;
using ZennoDor.Modules.DeviceDataHandler;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpComOptGFStyleSheet : ModuleControl
    {
        #region public constructors

        public DeviceDataHandlerGrpComOptGFStyleSheet()
        {
            InitializeComponent();
        }

        #endregion

        #region private control event handler methods

        private void DeviceDataHandlerGrpComOptGFStyleSheet_Load(object sender, EventArgs e)
        {
        }

        private void ModuleControl_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            int color = 0;
            int lineColor = 0;
            int lineWidth = 0;
            // Any other settings object, or null, leaves the settings untouched.
            GFStyleSettings settings = e.SettingsObject as GFStyleSettings;
            if (settings != null)
            {

                #region validate before update

                // Trackbar value becomes alpha over the picker's RGB, e.g. 128 with red gives
                // 0x80FF0000.
                Color newColor = Color.FromArgb((int)barTransparency.Value, (Color)colorPickerStyleLine_FillColor.EditValue);
                color = newColor.ToArgb();

                newColor = (Color)colorPickerStyleLine_LineColor.EditValue;
                lineColor = newColor.ToArgb();

                lineWidth = Convert.ToInt32(spinEditLineWidth.Value);

                if (color != settings.Style.FillColor || lineColor != settings.Style.LineColor || lineWidth != settings.Style.LineWidth)
                {
                    // A fresh ID is issued only on a real change, so unchanged values keep the
                    // existing ID.
                    settings.Style.ID = Guid.NewGuid();
                    settings.Style.FillColor = color;
                    settings.Style.LineColor = lineColor;
                    settings.Style.LineWidth = lineWidth;
                }

                #endregion
            }

        }

        private void ModuleControl_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            Color color;
            GFStyleSettings settings = e.SettingsObject as GFStyleSettings;
            if (settings != null)
            {

                colorPickerStyleLine_LineColor.EditValue = settings.Style.LineColor;

                color = Color.FromArgb(settings.Style.FillColor);
                spinEditLineWidth.Value = Convert.ToDecimal(settings.Style.LineWidth);

                // Alpha goes to the trackbar and the picker gets the same RGB at alpha 255, e.g.
                // 0x80FF0000 gives bar 128 and opaque red.
                barTransparency.Value = color.A;
                colorPickerStyleLine_FillColor.EditValue = Color.FromArgb(255, color);
            }

        }

        private void spinEditTransparency_EditValueChanged(object sender, EventArgs e)
        {
            // Detached so this assignment does not run barTransparency_EditValueChanged; finally
            // reattaches it even if the conversion throws.
            barTransparency.EditValueChanged -= barTransparency_EditValueChanged;
            try
            {
                // Percent to 0–255 with integer division: 50 gives 12750/100 = 127.
                barTransparency.Value = Convert.ToInt32(spinEditTransparency.Value) * 255 / 100;
            }
            finally { barTransparency.EditValueChanged += barTransparency_EditValueChanged; }
        }

        #endregion

        #region protected methods

        protected override void Dispose(bool disposing)
        {
            // Only an explicit dispose releases the components container.
            if (disposing)
            {
                if (this.components != null)
                    this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
