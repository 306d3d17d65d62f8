/*
 * Provides a DevExpress popup-container editor whose popup hosts a ValueOrReestrUC control for
 * editing a ValueOrReestrParam. The repository item registers the editor, view info and painter
 * under one type name and fixes the popup's look: a hidden text box, no close button and a fixed
 * size. The editor keeps its own param as EditValue and builds the popup on demand, passing in the
 * shell provider, guid, property type, hex flag, numeric limits and null-input setting. The popup
 * form reports the hosted control's Param as its result. The popup is built from whatever context
 * fields the editor holds at that moment, so setAGParams supplies them.
 */
using System;
using System.ComponentModel;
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
using GarraTix;
namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    [UserRepositoryItem("RegisterValueOrReestrPopupContainer")]
    public sealed class RepositoryItemValueOrReestrPopupContainer : RepositoryItemPopupContainerEdit
    {
        public const string CustomEditName = "ValueOrReestrPopupContainer";
        /// <summary>
        /// The static constructor registers the editor on first use of the type, so the type name
        /// resolves before any instance is built; the editor class's static constructor makes the
        /// same call.
        /// </summary>
        static RepositoryItemValueOrReestrPopupContainer()
        {
            RegisterValueOrReestrPopupContainer();
        }

        public RepositoryItemValueOrReestrPopupContainer() : base()
        {
            // Each repository item gets its own PopupContainerControl.
            PopupControl = new PopupContainerControl();
        }

        public override string EditorTypeName {
            get { 
                // This must match CustomEditName and the name registered below, or the editor and
                // the repository item will not pair up.
                return "ValueOrReestrPopupContainer"; 
            }
        }

        public static void RegisterValueOrReestrPopupContainer()
        {
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo("ValueOrReestrPopupContainer", typeof(ValueOrReestrPopupContainer), typeof(RepositoryItemValueOrReestrPopupContainer), typeof(ValueOrReestrPopupContainerViewInfo), new ValueOrReestrPopupContainerPainter(), true, null));
        }

        /// <summary>
        /// BeginUpdate and EndUpdate group the change notifications while the base class copies its
        /// settings; only base settings are copied here, not IsFloat, MinValue or MaxValue.
        /// </summary>
        public override void Assign(RepositoryItem item)
        {
            BeginUpdate();
            try
            {
                base.Assign(item);                
            }
            finally
            {
                EndUpdate();
            }
        }
        /// <summary>
        /// These limits are read only when the popup is built or setAGParams runs, and are then
        /// passed to the hosted control; null limits are passed on as they are.
        /// </summary>
        bool isFloat;
        public bool IsFloat { get { return isFloat; } set { isFloat = value; } }
        double? minValue;
        public double? MinValue { get { return minValue; } set { minValue = value; } }
        double? maxValue;
        public double? MaxValue { get { return maxValue; } set { maxValue = value; } }

        /// <summary>
        /// The getter always returns HideTextEditor, so a value given to the setter is stored in
        /// the base but never read back here; the two overrides below work the same way.
        /// </summary>
        public override TextEditStyles TextEditStyle {
            get { return TextEditStyles.HideTextEditor; }
            set { base.TextEditStyle = value; }
        }

        public override bool ShowPopupCloseButton {
            get { return false; }
            set { base.ShowPopupCloseButton = value; }
        }

        public override Size PopupFormSize {
            get { return new Size(205, 210); }
            set { base.PopupFormSize = value; }
        }

    }
    
    [ToolboxItem(true)]
    public class ValueOrReestrPopupContainer : PopupContainerEdit
    {
        /// <summary>
        /// These context fields are read when the popup is built, so they must be set before it
        /// opens.
        /// </summary>
        IZennoDor _shellProvider;
        Guid CurrGuid;
        public PropType propType;
        public bool isHexValue;
        ValueOrReestrPopupContainerPopupForm popup;
        internal ValueOrReestrParam editParam;

        static ValueOrReestrPopupContainer()
        {
            RepositoryItemValueOrReestrPopupContainer.RegisterValueOrReestrPopupContainer();
        }

        public ValueOrReestrPopupContainer() : base()
        {
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        new public RepositoryItemValueOrReestrPopupContainer Properties {
            get { return base.Properties as RepositoryItemValueOrReestrPopupContainer; }
        }

        public override string EditorTypeName {
            get { return RepositoryItemValueOrReestrPopupContainer.CustomEditName; }
        }

        /// <summary>
        /// The popup is kept in a field so later EditValue assignments and setAGParams calls can
        /// update the live control; the current editParam becomes its starting value.
        /// </summary>
        protected override PopupBaseForm CreatePopupForm()
        {
            popup = new ValueOrReestrPopupContainerPopupForm(this, EditValue as ValueOrReestrParam, _shellProvider, CurrGuid, propType, isHexValue);
            popup.editorControl.setTypeAndLimits(Properties.IsFloat, Properties.MinValue, Properties.MaxValue);
            popup.editorControl.SetAllowNullInput(((RepositoryItemTextEdit)Properties).AllowNullInput);
            return popup;
        }

        /// <summary>
        /// With no popup yet, a new one is built from the new context; otherwise the existing
        /// control is updated in place, along with its limits and null-input setting.
        /// </summary>
        public void setAGParams(IZennoDor _shellProvider, Guid _CurrGuid, PropType _propType, bool _isHexValue = false) {
            this._shellProvider = _shellProvider;
            this.CurrGuid = _CurrGuid;
			this.propType = _propType;
            this.isHexValue = _isHexValue;
            if (popup == null) {
                CreatePopupForm();
            }
            else {
                popup.editorControl.setAGParams(_shellProvider, _CurrGuid, _propType, _isHexValue);
                popup.editorControl.SetAllowNullInput(((RepositoryItemTextEdit)Properties).AllowNullInput);
                popup.editorControl.setTypeAndLimits(Properties.IsFloat, Properties.MinValue, Properties.MaxValue);
            }
        }

        /// <summary>
        /// The limits are stored only on Properties; an open popup picks them up on the next
        /// setAGParams call or when it is rebuilt.
        /// </summary>
        public void setTypeAndLimits(bool _isFloat, double? _min = null, double? _max = null)
        {
            Properties.IsFloat = _isFloat;
            Properties.MinValue = _min;
            Properties.MaxValue = _max;
        }

        /// <summary>
        /// Creates the param if none exists, then sets the value, the shown text and the hex flag;
        /// no EditValueChanged event is raised here.
        /// </summary>
        public void setDefaultValue(ValueType value)
        {
            if (editParam == null)
                editParam = new ValueOrReestrParam();
            editParam.value = value;
            this.Text = value.ToString();
            editParam.IsHexValue = isHexValue;
            this.Refresh();
        }

        /// <summary>
        /// The getter returns the editor's own param instead of the base value. The setter ignores
        /// anything that is not a ValueOrReestrParam, null included, so null cannot clear the
        /// value.
        /// </summary>
        public override object EditValue {
            get {
                return editParam;
            }
            set {
                if (value is ZennoDor.Modules.DeviceDataHandler.ValueOrReestrParam) {
                    // A different instance is replaced by a new param built from it, and the same
                    // instance is kept; either way the editor's hex flag overwrites the incoming
                    // one.
                    if (!ReferenceEquals(editParam, value)) {
                        editParam = new ValueOrReestrParam((ZennoDor.Modules.DeviceDataHandler.ValueOrReestrParam)value);
                    }
                    editParam.IsHexValue = isHexValue;
                    if (popup != null) {
                        popup.PushValue(editParam);
                    }
                    FireEditValueChanged();
                }
            }
        }

        /// <summary>
        /// Raises both EditValueChanged and LostFocus each time a param is assigned, even though
        /// focus does not move.
        /// </summary>
        public void FireEditValueChanged()
        {
            this.OnEditValueChanged();
            this.OnLostFocus(EventArgs.Empty);
        }

    }

    public class ValueOrReestrPopupContainerViewInfo : PopupContainerEditViewInfo
    {
        /// <summary>
        /// The parameterless form binds the view info to a fresh, empty RepositoryItem.
        /// </summary>
        public ValueOrReestrPopupContainerViewInfo() : base(new RepositoryItem())
        {
        }

        public ValueOrReestrPopupContainerViewInfo(RepositoryItem item) : base(item)
        {
        }
    }

    public class ValueOrReestrPopupContainerPainter : ButtonEditPainter
    {
        public ValueOrReestrPopupContainerPainter() : base()
        {
        }

    }

    public class ValueOrReestrPopupContainerPopupForm : PopupContainerForm
    {
        internal readonly ValueOrReestrUC editorControl;
        protected ValueOrReestrPopupBaseFormViewInfo ViewInfo {
            get { return base.ViewInfo as ValueOrReestrPopupBaseFormViewInfo; }
        }
        public ValueOrReestrPopupContainerPopupForm(ValueOrReestrPopupContainer ownerEdit, ValueOrReestrParam editValue, IZennoDor _shellProvider, Guid _CurrGuid, PropType _propType, bool _isHexValue) : base(ownerEdit)
        {
            editorControl = new ValueOrReestrUC(editValue, _shellProvider, _CurrGuid, _propType, _isHexValue);
            editorControl.Dock = DockStyle.Fill;
            // The hosted control is translated only when a shell provider was given.
            if (_shellProvider != null) {
                ((GarraTix.UI.IZennoDor)_shellProvider).TranslateForm(editorControl);
            }
            Controls.Add(editorControl);
        }

        /// <summary>
        /// This constructor leaves editorControl null, so PushValue and ResultValue depend on the
        /// other constructor.
        /// </summary>
        public ValueOrReestrPopupContainerPopupForm() : base(null)
        {
        }

        internal void PushValue(ValueOrReestrParam e)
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
                // Creating the handle can change the client size, so the size is saved first and
                // put back afterwards.
                Size s = ClientSize;
                CreateHandle();
                ClientSize = s;
            }
            finally
            {
                EndUpdate();
            }
            // The extra handle step runs only under per-monitor DPI awareness.
            if (!DevExpress.Utils.DPI.DpiAwarenessHelper.Default.IsPerMonitor())
                return;
            DevExpress.Utils.DPI.DpiUtilities.Default.ForceCreateHandle(this);
        }
        public override object ResultValue {
            get {
                return editorControl.Param;
            }
        }

    }
}
