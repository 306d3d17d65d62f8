/*
 * Supplies the default colors of the ValueOrReestr popup form. Text uses the system control-text
 * color and the background follows the form's own BackColor, except under the Office 2003 style,
 * where the Office 2003 window color replaces the background.
 */
using System.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Popup;

namespace ZennoDor.UI.Modules.DeviceDataHandler;

public class ValueOrReestrPopupBaseFormViewInfo : CustomBlobPopupFormViewInfo
{
    public ValueOrReestrPopupBaseFormViewInfo(PopupBaseForm form)
        : base(form)
    {
    }

    protected override AppearanceDefault DefaultAppearance
    {
        get
        {
            AppearanceDefault appearanceDefault = new AppearanceDefault(GetSystemColor(SystemColors.ControlText), Form.BackColor);
            // A null LookAndFeel keeps the form's BackColor.
            if (base.Form.LookAndFeel != null && base.Form.LookAndFeel.ActiveStyle == ActiveLookAndFeelStyle.Office2003)
            {
                appearanceDefault.BackColor = Office2003Colors.Default[Office2003Color.Window];
            }
            return appearanceDefault;
        }
    }
}
