/*
 * Builds a DevExpress popup-container editor whose popup hosts a ValueOrReestrUC for editing a
 * ValueOrReestrParam. The repository item carries the float flag and min/max limits and registers
 * the editor type. The edit control creates its popup form lazily on the first read of PopupForm,
 * using the provider, Guid and PropType last given to setAGParams and the current editValue. Every
 * later read pushes those settings and the limits into the existing form again. setDefaultValue
 * stores a value and arms a one-time push of it into the popup editor. The popup's result is read
 * back from the editor's GetValue.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using GarraTix;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Base;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Container;
using System.Data;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// Кастомный редактор со всплывающим окном
    /// </summary>
    [UserRepositoryItem("RegisterValueOrReestrPopupContainer")]
    public sealed class RepositoryItemValueOrReestrPopupContainer : RepositoryItemPopupContainerEdit
    {
        /// <summary>
        /// This holds the same text as the name used in registration and in both EditorTypeName
        /// overrides.
        /// </summary>
        public const string CustomEditName = "ValueOrReestrPopupContainer";

        #region Constructors and Destructor

        /// <summary>
        /// Both this type and ValueOrReestrPopupContainer call the registration from their static
        /// constructors. Registration therefore happens whichever type is touched first.
        /// </summary>
        static RepositoryItemValueOrReestrPopupContainer() { RegisterValueOrReestrPopupContainer(); }

        /// <summary>
        /// This gives the base editor a popup control instance. The visible popup content comes
        /// from the custom form built in ValueOrReestrPopupContainer.PopupForm.
        /// </summary>
        public RepositoryItemValueOrReestrPopupContainer() { PopupControl = new PopupContainerControl(); }

        public override string EditorTypeName { get { return "ValueOrReestrPopupContainer"; } }

        public static void RegisterValueOrReestrPopupContainer()
        {
            // No toolbox image is supplied. The entry ties together the editor, repository item,
            // view info and a painter instance.
            Image img = null;
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo("ValueOrReestrPopupContainer", typeof(ValueOrReestrPopupContainer), typeof(RepositoryItemValueOrReestrPopupContainer), typeof(ValueOrReestrPopupContainerViewInfo), new ValueOrReestrPopupContainerPainter(), true, img));
        }

        #endregion

        /// <summary>
        /// Копирование
        /// </summary>
        public override void Assign(RepositoryItem item)
        {
            // The finally guarantees EndUpdate even if base.Assign throws. The float flag and
            // limits are copied only when the source is the same item type; otherwise the current
            // values stay.
            BeginUpdate();
            try
            {
                base.Assign(item);
                RepositoryItemValueOrReestrPopupContainer source = item as RepositoryItemValueOrReestrPopupContainer;
                if (source != null)
                {
                    IsFloat = source.IsFloat;
                    MinValue = source.MinValue;
                    MaxValue = source.MaxValue;
                }
            }
            finally { EndUpdate(); }
        }

        /// <summary>
        /// Символы для ввода с плавающей запятой
        /// </summary>
        public bool IsFloat { get; set; }

        /// <summary>
        /// Мин. значение
        /// </summary>
        public double? MinValue { get; set; }

        /// <summary>
        /// Макс. значение
        /// </summary>
        public double? MaxValue { get; set; }

        /// <summary>
        /// The getter always reports HideTextEditor, whatever the setter stored. The text part can
        /// never become directly editable.
        /// </summary>
        public override TextEditStyles TextEditStyle
        {
            get { return TextEditStyles.HideTextEditor; }
            set { base.TextEditStyle = value; }
        }

        /// <summary>
        /// Кнопка закрытия попапа
        /// </summary>
        public override bool ShowPopupCloseButton { get { return false; } set { base.ShowPopupCloseButton = value; } }

        /// <summary>
        /// This is fixed at 170x180. A value assigned through the setter is never reported back by
        /// the getter.
        /// </summary>
        public override Size PopupFormSize
        {
            get
            {
                return new Size(170, 180);
            }
            set { base.PopupFormSize = value; }
        }
    }

    [ToolboxItem(true)]
    public class ValueOrReestrPopupContainer : PopupContainerEdit
    {
        private IZennoDor shellProvider = null;
        private Guid CurrGuid = Guid.Empty;
        private PropType propType = PropType.None;
        /// <summary>
        /// False means defaultValue still has to be written into the popup editor on the next read
        /// of PopupForm.
        /// </summary>
        private bool isSetted = false;
        private ValueType defaultValue = null;
        private ValueOrReestrPopupContainerPopupForm form = null;
        /// <summary>
        /// This is the object returned as EditValue. It stays null until setDefaultValue runs or a
        /// ValueOrReestrParam is assigned.
        /// </summary>
        internal ValueOrReestrParam editValue = null;

        #region Конструкторы, Обработчики события

        static ValueOrReestrPopupContainer() { RepositoryItemValueOrReestrPopupContainer.RegisterValueOrReestrPopupContainer(); }
        
        public ValueOrReestrPopupContainer()
        {
        }

        /// <summary>
        /// Свойство - Форма редактирования
        /// </summary>
        protected override PopupBaseForm PopupForm
        {
            get
            {
                // In the designer no popup form or ValueOrReestrUC is created.
                if (DesignMode)
                    return null;
                if (form != null)
                {
                    // An existing form is reconfigured on every read. Calls to setAGParams or
                    // setTypeAndLimits made after creation therefore take effect the next time the
                    // popup is requested.
                    form.valueEditor.Setup(shellProvider, CurrGuid, propType);
                    form.valueEditor.SetParamTypeAndLimits(Properties.IsFloat, Properties.MinValue, Properties.MaxValue);
                    if (shellProvider != null)
                        shellProvider.SetLocalization(form.valueEditor);
                }
                else
                {
                    // The first read builds the form from the current editValue. The form's
                    // constructor applies localization itself.
                    form = new ValueOrReestrPopupContainerPopupForm(this, editValue as ValueOrReestrParam, shellProvider, CurrGuid, propType);
                    form.valueEditor.SetParamTypeAndLimits(Properties.IsFloat, Properties.MinValue, Properties.MaxValue);
                }
                // This is a one-shot write. If setDefaultValue was never called, the first read
                // passes null. After setDefaultValue(x), the next read writes x once, and later
                // reads leave the user's edits alone.
                if (isSetted == false) 
                { 
                    isSetted = true; 
                    form.valueEditor.SetValue(defaultValue); 
                }
                return form;
            }

        }

        #endregion


        #region PUBLICS

        /// <summary>
        /// Параметры
        /// </summary>
        public void setAGParams(IZennoDor _shellProvider, Guid _CurrGuid, PropType _propType)
        {
            shellProvider = _shellProvider;
            CurrGuid = _CurrGuid;
            propType = _propType;
        }

        /// <summary>
        /// Символы для ввода с плавающей запятой
        /// </summary>
        public void setTypeAndLimits(bool _isFloat, double? _min = null, double? _max = null)
        {
            Properties.IsFloat = _isFloat;
            Properties.MinValue = _min;
            Properties.MaxValue = _max;
        }

        /// <summary>
        /// Хранит значение по - умолчанию
        /// </summary>
        public void setDefaultValue(ValueType value)
        {
            // The param is created on first use and overwritten with the new value. The shown text
            // follows the value's string form.
            if (editValue == null) editValue = new ValueOrReestrParam();
            editValue.SetValue(value);

            Text = value.GetValueString();
            // Resetting the flag makes the next PopupForm read push this default into the editor.
            // ClosePopup closes a popup that may still be showing the old value.
            isSetted = false;
            defaultValue = value;
            ClosePopup();
        }

        #endregion


        #region Реализация Свойств

        /// <summary>
        /// Свойство описывающее свойства повторно используемого редактор
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemValueOrReestrPopupContainer Properties
        {
            // This is null if the base holds a repository item of another type.
            get { return base.Properties as RepositoryItemValueOrReestrPopupContainer; }
        }

        /// <summary>
        /// Свойство хранит имя используемого редактора
        /// </summary>
        public override string EditorTypeName
        {
            get { return "ValueOrReestrPopupContainer"; }
        }

        /// <summary>
        /// Значения кастом. редактора
        /// </summary>
        public override object EditValue
        {
            // The getter returns the field, not the base editor's value.
            get
            {
                return editValue;
            }

            set
            {
                // Values that are not a ValueOrReestrParam, null included, are ignored. A
                // different object is cloned so the editor keeps its own copy. Reading PopupForm
                // may create the form and push a pending default first; f.SetValue then overwrites
                // it with editValue. The setter never calls the base setter.
                if (value is ValueOrReestrParam)
                {
                    if ((object)editValue != value) editValue = (value as ValueOrReestrParam).Clone();
                    var f = this.PopupForm as ValueOrReestrPopupContainerPopupForm;
                    if (f != null)
                        f.SetValue(editValue);
                    CloseUp();
                }
            }
        }

        /// <summary>
        /// This raises the changing notification, then the changed one, for callers that update
        /// editValue directly.
        /// </summary>
        public void FireEditValueChanged()
        {
            OnEditValueChanging();
            OnEditValueChanged();
        }

        #endregion

    }

    public class ValueOrReestrPopupContainerViewInfo : PopupContainerEditViewInfo
    {
        #region Constructors and Destructor

        /// <summary>
        /// This uses a plain RepositoryItem when no item is supplied.
        /// </summary>
        public ValueOrReestrPopupContainerViewInfo()
            : base(new RepositoryItem())
        {
        }

        public ValueOrReestrPopupContainerViewInfo(RepositoryItem item)
            : base(item)
        {
        }

        #endregion
    }

    /// <summary>
    /// Painter of Editor
    /// </summary>
    public class ValueOrReestrPopupContainerPainter : ButtonEditPainter
    {
        #region Constructors, Destructor, Private Not Inherited Firelds

        public ValueOrReestrPopupContainerPainter()
            : base()
        {
        }

        #endregion
    }

    public class ValueOrReestrPopupContainerPopupForm : PopupContainerForm
    {
        #region PUBLICS

        /// <summary>
        /// The ValueOrReestrUC fills the whole form. Localization is applied only when a provider
        /// is given.
        /// </summary>
        public ValueOrReestrPopupContainerPopupForm(ValueOrReestrPopupContainer ownerEdit, ValueOrReestrParam editValue, IZennoDor _shellProvider, Guid _CurrGuid, PropType _propType)
            : base(ownerEdit)
        {
            ValueOrReestrUC c = new ValueOrReestrUC(editValue, _shellProvider, _CurrGuid, _propType);
            c.Dock = DockStyle.Fill;
            valueEditor = c;
            if (_shellProvider != null) _shellProvider.SetLocalization(valueEditor);
            this.Controls.Add(valueEditor);
        }

        /// <summary>
        /// This constructor leaves valueEditor null.
        /// </summary>
        public ValueOrReestrPopupContainerPopupForm() : base(null) { }

        #endregion

        /// <summary>
        /// This replaces the editor's Param with the given object, which is the clone held by the
        /// edit control.
        /// </summary>
        internal void SetValue(ValueOrReestrParam a) 
        {
            valueEditor.Param = a;
        }

        /// <summary>
        /// The result is whatever valueEditor.GetValue() builds, not necessarily the param passed
        /// to SetValue.
        /// </summary>
        public override object ResultValue
        {
            get { return valueEditor.GetValue(); }
        }

        #region PRIVATES

        /// <summary>
        /// This is assigned only by the full constructor.
        /// </summary>
        internal readonly ValueOrReestrUC valueEditor;
        #endregion
    }

}
