/*
 * Supplies the default colors for the popup form: text in the system control-text color and
 * background in the form's own back color. When the form's active look-and-feel style is Office
 * 2003, that style's form-background color replaces the background. Form must be an XtraForm,
 * since both look-and-feel reads cast to it.
 */
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Drawing;
using DevExpress.LookAndFeel;
using System.Windows.Forms;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using System.Drawing.Drawing2D;
using ZennoDor.Modules.DeviceDataHandler;
namespace ZennoDor.UI.Modules.DeviceDataHandler {
    public class ValueOrReestrPopupBaseFormViewInfo : CustomBlobPopupFormViewInfo {
        public ValueOrReestrPopupBaseFormViewInfo(PopupBaseForm form) : base(form) {
        }

        protected override AppearanceDefault DefaultAppearance
        {
            get {
                AppearanceDefault defAppearance = new AppearanceDefault(GetSystemColor(SystemColors.ControlText), Form.BackColor);
                UserLookAndFeel lookAndFeel = ((XtraForm)Form).LookAndFeel;
                // The second null test repeats the first; if Form is not an XtraForm, the cast
                // throws before either test runs.
                if (lookAndFeel != null && ((XtraForm)Form).LookAndFeel != null && ((DevExpress.LookAndFeel.UserLookAndFeel)((XtraForm)Form).LookAndFeel).ActiveStyle == DevExpress.LookAndFeel.ActiveLookAndFeelStyle.Office2003)
                    defAppearance.BackColor = DevExpress.Utils.Drawing.Office2003Colors.Default[DevExpress.Utils.Drawing.Office2003Color.FormBackground];
                return defAppearance;
            }
        }
    }
}
