/*
 * Draws the ValueOrReestr editor with the standard button-edit painter, unchanged.
 */
using DevExpress.XtraEditors.Drawing;

namespace ZennoDor.UI.Modules.DeviceDataHandler;

public class ValueOrReestrPopupContainerPainter : ButtonEditPainter
{
}
