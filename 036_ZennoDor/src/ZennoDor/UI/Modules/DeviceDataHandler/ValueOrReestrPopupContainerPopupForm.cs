/*
 * Builds the drop-down window of the ValueOrReestr editor around a single ValueOrReestrUC control
 * that fills it. The owning edit passes its current parameter into that control through
 * RefreshParam. The popup reports the control's CurrentParam as its result. Handle creation keeps
 * the client size and adds a DPI step on per-monitor setups.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.DeviceDataHandler;
using DevExpress.Utils;
using DevExpress.Utils.DPI;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Popup;

namespace ZennoDor.UI.Modules.DeviceDataHandler;

public class ValueOrReestrPopupContainerPopupForm : PopupContainerForm
{
    internal readonly ValueOrReestrUC editorControl;

    protected new ValueOrReestrPopupBaseFormViewInfo ViewInfo => base.ViewInfo as ValueOrReestrPopupBaseFormViewInfo;

    public ValueOrReestrPopupContainerPopupForm(ValueOrReestrPopupContainer ownerEdit,
        ValueOrReestrParam editValue, GarraTix.IZennoDor _shellProvider,
        Guid _CurrGuid, PropType _propType, bool _isHexValue)
        : base(ownerEdit)
    {
        editorControl = new ValueOrReestrUC(editValue, _shellProvider, _CurrGuid, _propType, _isHexValue);
        editorControl.Dock = DockStyle.Fill;
        ((GarraTix.UI.IZennoDor)_shellProvider)?.TranslateForm(editorControl);
        Controls.Add(editorControl);
    }

    /// <summary>
    /// Leaves editorControl null, so RefreshParam and ResultValue need the full constructor.
    /// </summary>
    public ValueOrReestrPopupContainerPopupForm()
        : base(null)
    {
    }

    internal void RefreshParam(ValueOrReestrParam e)
    {
        editorControl.RefreshValue(e);
    }

    protected override PopupBaseFormViewInfo CreateViewInfo()
    {
        return new ValueOrReestrPopupBaseFormViewInfo(this);
    }

    public override void ForceCreateHandle()
    {
        if (IsHandleCreated)
            return;
        BeginUpdate();
        try
        {
            // The client size is saved and restored so that creating the handle does not change
            // it.
            Size clientSize = base.ClientSize;
            CreateHandle();
            base.ClientSize = clientSize;
        }
        finally
        {
            EndUpdate();
        }
        if (DpiAwarenessHelper.Default.IsPerMonitor())
            DpiUtilities.Default.ForceCreateHandle(this);
    }

    public override object ResultValue => editorControl.CurrentParam;
}
