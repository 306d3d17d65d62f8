using System;
using DevExpress.XtraEditors.Popup;
using GarraTix;

namespace ZennoDor.UI.Modules.DeviceDataHandler;

public partial class ValueOrReestrPopupContainer
{
    /// <summary>The shell, element and kind of value the popup edits (its registry properties are the element's of that kind).</summary>
    public void setAGParams(IZennoDor _shellProvider, Guid _currGuid, PropType _propType, bool _isHexValue)
    {
        shellProvider = _shellProvider;
        currentGuid = _currGuid;
        propType = _propType;
        isHexValue = _isHexValue;
        popup = null;
    }

    /// <summary>The drop-down with the value or registry editor, made when it first opens, for the parameters set then.</summary>
    protected override PopupBaseForm PopupForm =>
        popup ??= new ValueOrReestrPopupContainerPopupForm(this, editParam, shellProvider, currentGuid, propType, isHexValue);

    /// <summary>Shows the edit value again (its text, and the open popup's editor) after it was changed from outside.</summary>
    public void RefreshEditValue()
    {
        Text = editParam?.ToString() ?? string.Empty;
        popup?.RefreshParam(editParam);
    }
}
