/*
 * Implements the ValueOrReestr drop-down edit control, whose value is a ValueOrReestrParam object
 * rather than plain text. setTypeAndLimits stores the numeric kind and the bounds on the settings.
 * setDefaultValue creates or updates the parameter and shows it as text. The EditValue setter
 * takes a new instance built from the incoming parameter, stamps it with the control's hex flag,
 * passes it to the popup when one exists and raises the change notifications.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.Modules.DeviceDataHandler;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;

namespace ZennoDor.UI.Modules.DeviceDataHandler;

[ToolboxItem(true)]
public partial class ValueOrReestrPopupContainer : PopupContainerEdit
{
    private IZennoDor shellProvider;

    private Guid currentGuid;

    public PropType propType;

    public bool isHexValue;

    private ValueOrReestrPopupContainerPopupForm popup;

    internal ZennoDor.Modules.DeviceDataHandler.ValueOrReestrParam editParam;

    static ValueOrReestrPopupContainer()
    {
        RepositoryItemValueOrReestrPopupContainer.RegisterValueOrReestrPopupContainer();
    }

    public void setTypeAndLimits(bool _isFloat, double? _min = null, double? _max = null)
    {
        Properties.IsFloat = _isFloat;
        Properties.MinValue = _min;
        Properties.MaxValue = _max;
    }

    public void setDefaultValue(ValueType value)
    {
        // The parameter is created on the first call; later calls overwrite only its value and hex
        // flag.
        if (editParam == null)
            editParam = new ValueOrReestrParam();
        editParam.value = value;
        Text = value.ToString();
        Refresh();
        editParam.IsHexValue = isHexValue;
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public new RepositoryItemValueOrReestrPopupContainer Properties => base.Properties as RepositoryItemValueOrReestrPopupContainer;

    public override string EditorTypeName => global::ResourceStrings.DecryptString("", 57718);

    public override object EditValue
    {
        get { return editParam; }
        set
        {
            // Anything that is not a ValueOrReestrParam, null included, is ignored without raising
            // events.
            if (!(value is ValueOrReestrParam)) return;
            // Assigning the object already held keeps it; any other instance is replaced by a new
            // ValueOrReestrParam built from it.
            if (editParam != value)
                editParam = new ValueOrReestrParam((ValueOrReestrParam)value);
            editParam.IsHexValue = isHexValue;
            if (popup != null)
                popup.RefreshParam(editParam);
            FireEditValueChanged();
        }
    }

    public void FireEditValueChanged()
    {
        OnEditValueChanged();
        // Both notifications fire on every accepted assignment, even when the same object is
        // assigned again.
        OnLostFocus(EventArgs.Empty);
    }
}
